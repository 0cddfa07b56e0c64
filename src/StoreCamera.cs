/*
 * Drives the store camera between the default view, the ball, player and environment items, and
 * the achievement shelf. SelectObject and SetStore choose a target position, toggle UI panels and
 * call SmoothFollow. SmoothFollow restarts the damping ramp while LateUpdate eases the camera
 * toward the target. When the camera comes within 0.1 units, following stops and the chosen item's
 * panel appears. On the achievement path, a scripted glide and a shutter tween also run.
 */
using UnityEngine;
using System.Collections;

public class StoreCamera : MonoBehaviour {

	public Transform ball;
	public Transform player;
	public Transform environment;
	public Transform achievement;
	public Transform defaultPosition;
	public GameObject buttonsParent;
	public GameObject backButton;

	public GameObject ballParent;
	public GameObject playerParent;
	public GameObject environmentParent;
	public GameObject achievementParent;
	public GameObject playButton;
	public GameObject scrollPanel;

	public UIButtonTween shutter;

	Transform target;
	Vector3 targetPos;
	/// <summary>
	/// True while LateUpdate should move the camera. It is cleared on arrival and at the start of
	/// each selection.
	/// </summary>
	bool follow;
		
	Transform mTrans;
	/// <summary>
	/// The lerp speed for LateUpdate. Smooth raises it from 1 to 20 over about a second, so motion
	/// starts slow and speeds up.
	/// </summary>
	float smoothDamp = 2;

	/// <summary>
	/// Chooses which look direction LateUpdate computes: toward an item or the shelf, or back
	/// toward the default view.
	/// </summary>
	bool isBack;
	internal bool isAchievement;
	Vector3 dir;
	
	/// <summary>
	/// The name of the last chosen button, used on arrival to decide which item panel to show.
	/// </summary>
	string button;

	void Awake()
	{
		mTrans = transform;
	}

	void LateUpdate () {

		if(!follow)
			return;

		if(isBack)
		{
			if(isAchievement)
			{
				// Looks along the target minus (1, 4.85, 1). For example, a target of (3, 5, 2)
				// gives the direction (2, 0.15, 1).
				dir = targetPos - new Vector3(1, 4.85f, 1);
			}
			else
			{
				// The x part is zeroed, so the view direction stays in the y-z plane, dropped 5
				// units in both y and z from the target.
				dir = new Vector3(0, targetPos.y - 5.0f, targetPos.z - 5.0f);
			}
		}
		else
		{
			// On the way back, the camera looks from the target toward the fixed point (-0.2, 3.4,
			// -1).
			dir = new Vector3(-0.2f, 3.4f, -1) - targetPos;
		}
		
		Quaternion rotation = Quaternion.LookRotation(dir);
		// Position moves at half the rotation rate. With smoothDamp at 20 and 60 fps, rotation
		// closes about a third of the gap per frame and position about a sixth.
		mTrans.localRotation = Quaternion.Lerp(mTrans.localRotation, rotation, Time.deltaTime * smoothDamp);
		mTrans.position =  Vector3.Lerp(mTrans.position, targetPos, Time.deltaTime * smoothDamp * .5f);
		
		// Lerp only approaches the target and never quite reaches it, so a distance threshold is
		// what ends following.
		if(Vector3.Distance(mTrans.position, targetPos) < .1f)
		{
			StopCoroutine("SmoothFollow");
			follow = false;

			if(button == "Player")
				playerParent.SetActive(true);
			else if(button == "Ball")
				ballParent.SetActive(true);
			else if(button == "Environment")
				environmentParent.SetActive(true);
			
			// On arriving at the achievements, control passes to the SmoothAchievement glide,
			// which keeps running after follow is cleared. The shutter then opens with a 0.4 s
			// tween.
			if(isAchievement)
			{
				achievementParent.SetActive(true);
				playButton.SetActive(false);
				StartCoroutine("SmoothAchievement");
				shutter.transform.GetComponent<TweenScale>().duration = .4f;
				shutter.Play(true);
			}

			// Unity's Vector3 equality is approximate, so this matches only when the last target
			// was the default position. The key written at the end of HighLight keeps this from
			// running again.
			if(targetPos == defaultPosition.position && !PlayerPrefs.HasKey("BBHighLight"))
			{
				StartCoroutine("HighLight");
			}

		}
	}
	
	/// <summary>
	/// The button's GameObject name selects the target. Ball, Player and Environment keep isBack
	/// true and move to that item. Achievement hides the store mode, closes the shutter in 0.01 s
	/// and targets the shelf only on first entry. Any other name returns to the default view,
	/// restores store mode if achievements were active, and hides every item panel.
	/// </summary>
	public void SelectObject(GameObject btn)
	{

		// Clearing follow stops LateUpdate from moving the camera until SmoothFollow, at the end,
		// enables it again with the new target.
		follow = false;
		button = btn.name;
		buttonsParent.SetActive(false);
		scrollPanel.SetActive(false);
		backButton.SetActive(true);
		
		isBack = true;
		if(btn.name == "Ball")
		{
			isBack = true;
			targetPos = ball.position;
		}
		else if(btn.name == "Player")
		{
			targetPos = player.position;
		}
		else if(btn.name == "Environment")
		{
			targetPos = environment.position;
		}
		else if(btn.name == "Achievement")
		{
			Global.GAME_MANAGER.storeGameMode.gameObject.SetActive(false);
			shutter.transform.GetComponent<TweenScale>().duration = .01f;
			shutter.Play(false);

			// If achievement mode is already active, targetPos is left unchanged and the camera
			// follows its previous target again.
			if(!isAchievement)
			{
				isAchievement = true;
				targetPos = achievement.position;
				buttonsParent.SetActive(false);
			}
			
			backButton.SetActive(false);
			scrollPanel.SetActive(true);
		}
		else
		{
			isBack = false;
			
			if(isAchievement)
			{
				isAchievement = false;
				Global.GAME_MANAGER.storeGameMode.gameObject.SetActive(true);
			}
			
			Global.GAME_MANAGER.HideLock();
			targetPos = defaultPosition.position;
			buttonsParent.SetActive(true);
			backButton.SetActive(false);
			ballParent.SetActive(false);
			playerParent.SetActive(false);
			environmentParent.SetActive(false);
			scrollPanel.SetActive(true);
		}
		SmoothFollow();
	}
	
	/// <summary>
	/// Switches by name between the achievement shelf and the default view. Choosing Achievement
	/// from elsewhere targets the shelf. Any other name moves the camera back only when
	/// achievements were active; otherwise targetPos keeps its last value. The item panels and the
	/// back button are hidden in every case.
	/// </summary>
	public void SetStore(string btn)
	{
		follow = false;
		button = btn;
		
		if(btn == "Achievement")
		{
			Global.GAME_MANAGER.storeGameMode.gameObject.SetActive(false);
			shutter.transform.GetComponent<TweenScale>().duration = .01f;
			shutter.Play(false);
		
			achievementParent.SetActive(false);
			playButton.SetActive(true);

			if(!isAchievement)
			{
				isBack = true;
				isAchievement = true;
				targetPos = achievement.position;
				buttonsParent.SetActive(false);
				backButton.SetActive(false);
			}
		}
		else if(isAchievement)
		{
			Global.GAME_MANAGER.storeGameMode.gameObject.SetActive(true);
			achievementParent.SetActive(false);
			playButton.SetActive(true);
			
			isAchievement = false;
			isBack = false;
			targetPos = defaultPosition.position;
			buttonsParent.SetActive(true);
		}
		
		backButton.SetActive(false);
		ballParent.SetActive(false);
		playerParent.SetActive(false);
		environmentParent.SetActive(false);
		
		SmoothFollow();
	}

	/// <summary>
	/// Snaps the camera to a fixed pose without touching follow or targetPos, so a follow that is
	/// still running will pull it away again.
	/// </summary>
	public void ResetCamera()
	{
		achievementParent.SetActive(false);
		playButton.SetActive(true);
		mTrans.position = new Vector3(7f, 3.5f, 2.5f);
		mTrans.rotation = Quaternion.Euler(0, 210, 0);
	}
		
	/// <summary>
	/// Restarting Smooth resets the damping ramp to 1. Stopping SmoothAchievement first keeps the
	/// scripted glide from fighting LateUpdate.
	/// </summary>
	public void SmoothFollow()
	{
		StopCoroutine("SmoothAchievement");
		StopCoroutine("Smooth");
		StartCoroutine("Smooth");
		follow = true;
	}
	
	/// <summary>
	/// Glides toward a fixed shelf pose. i grows by 0.75 per second, so the glide lasts about 1.33
	/// s. Each step lerps from the current pose by a growing i, so the last step, with i near 1,
	/// lands on the pose.
	/// </summary>
	IEnumerator SmoothAchievement() {
		float i = 0;
		float rate = 0.75f;
		while ( i < 1.0 ) {
			i += rate * Time.deltaTime;
			mTrans.position =  Vector3.Lerp(mTrans.position, new Vector3(2.630233f, 4.928875f, 0.5364571f), i);
			mTrans.rotation = Quaternion.Lerp(mTrans.rotation, Quaternion.Euler(new Vector3(0,138,0)), i);
			yield return 0;
		}
	}
	
	/// <summary>
	/// smoothDamp rises linearly from 1 toward 20 over about one second; after 0.5 s it is 10.5.
	/// Mathf.Lerp clamps, so the final step gives exactly 20.
	/// </summary>
	IEnumerator Smooth() {
		float i = 0;
		float rate = 1f;
		while ( i < 1.0 ) {
			i += rate * Time.deltaTime;
			smoothDamp = Mathf.Lerp(1, 20, i);
			yield return 0;
		}
	}
	
	
	/// <summary>
	/// Flashes the Background children of the third button 15 times, 0.15 s apart, for about 2.25 s
	/// in total, alternating active and inactive. It then writes BBHighLight, which makes the check
	/// in LateUpdate skip this afterward, and hides that button.
	/// </summary>
	IEnumerator HighLight()
	{
		buttonsParent.transform.GetChild(2).gameObject.SetActive(true);
	    int count = 15;
		bool active = true;
		while(count > 0)
		{

			foreach(Transform child in buttonsParent.transform.GetChild(2))
			{
				if(child.name == "Background")
					child.gameObject.SetActive(active);
			}

			yield return new WaitForSeconds(.15f);

			if(active)
				active = false;
			else
				active = true;

			count -= 1;
		}
		
		PlayerPrefs.SetInt("BBHighLight", 0);
		buttonsParent.transform.GetChild(2).gameObject.SetActive(false);
	}
	
}
