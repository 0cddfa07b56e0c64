/*
 * Shows the details of a tapped trophy. SelectTrophy hides the shelf and scroll panel and
 * remembers the trophy. SetTrophy fills the labels from its Trophy component and slides the detail
 * panel in, and ResetTrophy restores the shelf and slides the panel out. Unlocked trophies show
 * fixed completion text, a +50 XP reward and the share button.
 */
using UnityEngine;

public class TrophySelector : MonoBehaviour {

	Transform mTrans;

	Trophy trophyInfo;
	public GameObject scrollPanel;
	public GameObject backButton;
	public UIButtonTween trophyParent;
	public UILabel trophyName;
	public UILabel trophyDescription;
	public UILabel trophyReward;
	public GameObject trophyShareButton;
	public GameObject achievementParent;

	public void SelectTrophy(GameObject trophy)
	{
		achievementParent.SetActive(false);
		scrollPanel.SetActive(false);
		mTrans = trophy.transform;
		
		SetTrophy();		
	}
	
	/// <summary>
	/// mTrans must already be set by SelectTrophy, since it supplies the Trophy component read
	/// here.
	/// </summary>
	public void SetTrophy()
	{
		backButton.SetActive(true);
		trophyInfo = mTrans.GetComponent<Trophy>();
		
		trophyParent.transform.GetComponent<TweenPosition>().duration = .5f;
		trophyParent.transform.GetComponent<TweenPosition>().method = UITweener.Method.EaseIn;
		
		trophyName.text = trophyInfo.trophyName;
		
		if(trophyInfo.isUnlocked)
		{
			trophyDescription.text = "You have accomplished this mission";
			trophyShareButton.SetActive(true);
			trophyReward.text = "Reward +50 XP";
		}
		else
		{
			trophyDescription.text = trophyInfo.description;
			trophyShareButton.SetActive(false);
			trophyReward.text = "Reward " + trophyInfo.reward;
		}
		// Plays the detail panel's tween forward with the ease-in settings set above. ResetTrophy
		// plays it in reverse with ease-out.
		trophyParent.Play(true);
	}

	/// <summary>
	/// Uses the trophy from the latest SetTrophy call and forwards its set, name and description to
	/// the game manager.
	/// </summary>
	public void OnTrophyShare()
	{
		Debug.Log("Enter");
		Global.GAME_MANAGER.OnTrophyShare(trophyInfo.achievementSet, trophyInfo.trophyName, trophyInfo.description);
	}

	public void ResetTrophy()
	{
		achievementParent.SetActive(true);
		scrollPanel.SetActive(true);
		backButton.SetActive(false);

		trophyParent.transform.GetComponent<TweenPosition>().duration = .5f;
		trophyParent.transform.GetComponent<TweenPosition>().method = UITweener.Method.EaseOut;
		trophyParent.Play(false);
	}

}
