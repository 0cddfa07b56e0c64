/*
 * Shows an achievement entry with a flare and a scale tween; hiding it makes the parent UIGrid
 * reposition the remaining entries.
 */
using UnityEngine;

public class InGameAchievement : MonoBehaviour {
	public UILabel aTitle;
	public UILabel aDescription;
	public GameObject flare;
	public UISprite myBall;

	public void PlayTween() {
		flare.SetActive (true);
		transform.GetComponent<TweenScale> ().Play (true);
	}

	public void DestroyAchievement() {
		this.gameObject.SetActive (false);
		transform.parent.GetComponent<UIGrid> ().repositionNow = true;
	}
}
