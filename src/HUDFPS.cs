/*
 * Averages the frame rate over each updateInterval window and shows it in mguiText, coloured red
 * below 10, yellow below 30 and green otherwise.
 */
using UnityEngine;
 
public class HUDFPS : MonoBehaviour {
	public  float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float timeleft;
	public  GUIText mguiText;

	void Start() {
		if(!mguiText) {
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
 
	void Update() {
		timeleft -= Time.deltaTime;
		// Dividing timeScale by deltaTime gives this frame's rate; for example 30 frames at 1/60 s
		// sum to 1800, which averages to 60 FPS.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if( timeleft <= 0.0 ) {
			float fps = accum/frames;
			mguiText.text = System.String.Format("{0:F2} FPS",fps);
		 
			if (fps < 10)
				mguiText.material.color = Color.red;
			else if (fps < 30)
				mguiText.material.color = Color.yellow;
			else
				mguiText.material.color = Color.green;
		
			timeleft = updateInterval;

			accum = 0.0f;
			frames = 0;
		}
	}
}
