/*
 * One trophy on the achievement shelf. CheckUnlock fills the popup labels and checks the BBAchieve
 * key for this set and index. Depending on the current set saved in PlayerPrefs, it clears the
 * lock for earlier sets, lights up unlocked trophies in the current set, or shows the popup.
 * EnableTrophy spins the ball child and shows the shine, and OnCross closes the popup.
 */
using UnityEngine;

public class Trophy : MonoBehaviour {

	public int achievementSet;
	public int idx;
	public string trophyName;
	public string description;
	public string reward;
	public GameObject LockSprite,
						AchievementLock;

	public GameObject Popup;
	public UILabel TrophyNameLabel,
				   DescriptionLabel,
				   RewardLabel;
	
	internal bool isUnlocked;

	void Start()
	{
		// Every trophy instance sends a Mission screen hit on start and hides its popup.
		GoogleAnalytics.Client.SendScreenHit ("Mission");
		Popup.SetActive(false);
		Debug.Log("Mission");
	}

	
	void OnEnable()
	{
	}

	void CheckIt(GameObject a)
	{

	}

	public void CheckUnlock()
	{
		// Only trophies whose AchievementLock object is inactive are evaluated.
		if(AchievementLock.activeSelf == false)
		{
			if(TrophyNameLabel.gameObject != null)
			{
				TrophyNameLabel.text = this.trophyName;
				DescriptionLabel.text = this.description;
				RewardLabel.text = this.reward;
			}
			
			// For example, set 2 with index 3 checks the key BBAchieve23. Only the key's presence
			// matters, not its stored value.
			isUnlocked = PlayerPrefs.HasKey("BBAchieve" + achievementSet + idx);
			
			// A current set value outside 1–5, including a missing key read as 0, leaves the
			// trophy untouched.
			if(PlayerPrefs.GetInt("BBCurrentAchievmentSet") == 1)
			{
				if(isUnlocked)
				{
					EnableTrophy();
					LockSprite.SetActive(false);
				}
				else
				{
					Popup.SetActive(true);
				}
			}
		    else if(PlayerPrefs.GetInt("BBCurrentAchievmentSet") == 2)
			{
				// From set 2 upward, trophies of earlier sets only lose their lock sprite.
				// EnableTrophy is not called for them, so they are neither spun nor shined here.
				if(achievementSet == 1)
				LockSprite.SetActive(false);
				else if(isUnlocked)
				{
					EnableTrophy();
					LockSprite.SetActive(false);
				}
				else
				{
					Popup.SetActive(true);
				}
			}
			else if(PlayerPrefs.GetInt("BBCurrentAchievmentSet") == 3)
			{
				if(achievementSet == 1 || achievementSet == 2)
				LockSprite.SetActive(false);
				else if(isUnlocked)
				{
					EnableTrophy();
					LockSprite.SetActive(false);
				}
				else
				{
					Popup.SetActive(true);
				}
			}
			else if(PlayerPrefs.GetInt("BBCurrentAchievmentSet") == 4)
			{
				if(achievementSet == 1 || achievementSet == 2 || achievementSet == 3)
				LockSprite.SetActive(false);
				else if(isUnlocked)
				{
					EnableTrophy();
					LockSprite.SetActive(false);
				}
				else
				{
					Popup.SetActive(true);
				}
			}
			else if(PlayerPrefs.GetInt("BBCurrentAchievmentSet") == 5)
			{
				if(achievementSet == 1 || achievementSet == 2 || achievementSet == 3 || achievementSet == 4)
				LockSprite.SetActive(false);
				else if(isUnlocked)
				{
					EnableTrophy();
					LockSprite.SetActive(false);
				}
				else
				{
					Popup.SetActive(true);
				}
			}
	
		}
	}
		
	public void EnableTrophy()
	{
		isUnlocked = true;
		foreach(Transform child in transform)
		{
			if(child.name == "Ball")
			{
				// Light probes are enabled on the first child, which need not be the Ball child
				// itself.
				transform.GetChild(0).GetComponent<Renderer>().useLightProbes = true;
				// A speed of 1 makes the Rotator turn by its rotation vector once per frame.
				child.GetComponent<Rotator>().speed = 1;
			}
			
			if(child.name == "Shine")
			{
				child.gameObject.SetActive(true);
			}
		}
	}


	public void  OnCross()
	{
		Debug.Log("cross");
		Popup.SetActive(false);
	}
}
