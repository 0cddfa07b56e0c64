/*
 * Slides four boxes into their resting positions one after another each time the object is
 * enabled, bursting the particle set paired with each box and playing a collision sound as it
 * lands, then stops all the particles a second after the last one. Disabling snaps the boxes back
 * offscreen at once, so the next enable replays the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class AnimationEventListner : MonoBehaviour {

	/// <summary>
	/// Indexes 0 to 3 are tweened, so this needs at least four entries, paired by index with
	/// ParticlesSinglePlayer.
	/// </summary>
	public GameObject[] ObjectAnimations;
	public GameObject[] ParticlesSinglePlayer;

	/// <summary>
	/// Scratch array refilled for each box; after a pass it holds only the last box's systems.
	/// </summary>
	private ParticleSystem[] ParticlesAnimation;

	public static  AnimationEventListner GUIAnimation;

	// Use this for initialization
	void OnEnable () {
		// Started by name so that OnAnimationEnd can stop it with the same string. With a 0.5 s
		// delay, boxes land at about 0.5, 1.0, 1.5 and 2.0 s.
		StartCoroutine ("SinglePlayerStartAnimation", 0.5f);
		GoogleAnalytics.Client.SendScreenHit ("OnePlayLevelSelect");
	}

	void OnDisable(){
		// Zero-duration tweens put the boxes back at their start positions, ready for the next
		// slide-in.
		SinglePlayerEndAnimation ();
	}

	IEnumerator SinglePlayerStartAnimation(float Delay){
	
		// First Box
		yield return new WaitForSeconds  (Delay);
		TweenPosition.Begin (ObjectAnimations [0], 0.2f, new Vector3 ((-182.25f), (387f), 0));

		// Emission is switched on again before Play because StopAnimation turns it off.
		ParticlesAnimation = ParticlesSinglePlayer[0].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = true;
			PS.Play ();			
		}
		SoundManager.instance.level_collision.Play();
		// second Box
		yield return new WaitForSeconds (Delay);
		TweenPosition.Begin (ObjectAnimations [1], 0.2f, new Vector3 ((236.96f),(7.687f), 0));
		
		ParticlesAnimation = ParticlesSinglePlayer[1].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = true;
			PS.Play ();			
		}
		SoundManager.instance.level_collision.Play();
		// Third Box
		yield return new WaitForSeconds (Delay);
		TweenPosition.Begin (ObjectAnimations [2], 0.2f, new Vector3 ((-210.1f),(79.7f), 0));
		
		ParticlesAnimation = ParticlesSinglePlayer[2].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = true;
			PS.Play ();			
		}
		SoundManager.instance.level_collision.Play();
		// fourth Box
		yield return new WaitForSeconds (Delay);
		TweenPosition.Begin (ObjectAnimations [3], 0.2f, new Vector3 ((83.9f),(-283f), 0));
		
		ParticlesAnimation = ParticlesSinglePlayer[3].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = true;
			PS.Play ();			
		}
		SoundManager.instance.level_collision.Play();
		// Fires one second after the fourth box, about 3 s after enabling with the default delay.
		Invoke ("StopAnimation", 1.0f);	
	}

	void SinglePlayerEndAnimation(){
		// Same y values as the resting positions, so each box only travels horizontally.
		TweenPosition.Begin (ObjectAnimations [0], 0f, new Vector3 ((- 1100f), (387f), 0));
		TweenPosition.Begin (ObjectAnimations [1], 0f, new Vector3 ((1053.205f),(7.687f), 0));
		TweenPosition.Begin (ObjectAnimations [2], 0f, new Vector3 ((-1100f),(79.7f), 0));
		TweenPosition.Begin (ObjectAnimations [3], 0f, new Vector3 ((1053.205f),(-283f), 0));      
	}

	/// <summary>
	/// Mirrors the start sequence: turns off emission and stops every particle system under all
	/// four boxes.
	/// </summary>
	void StopAnimation(){

		// Particles First Box
		ParticlesAnimation = ParticlesSinglePlayer[0].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = false;
			PS.Stop ();			
		}
		// Particles Second Box
		ParticlesAnimation = ParticlesSinglePlayer[1].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = false;
			PS.Stop ();			
		}
		// Particles Third Box
		ParticlesAnimation = ParticlesSinglePlayer[2].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = false;
			PS.Stop ();			
		}
		// Particles Fourth Box
		ParticlesAnimation = ParticlesSinglePlayer[3].GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem PS in ParticlesAnimation) {
			PS.enableEmission = false;
			PS.Stop ();			
		}



	}

	void OnAnimationEnd(){
		// Cancels any waits still pending, so boxes not yet launched stay where they are.
		StopCoroutine ("SinglePlayerStartAnimation");
	}

}
