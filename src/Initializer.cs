/*
 * Awake copies scene references into Global, then asks the game manager to set the camera and hide
 * loading; an object named NetFlames and Global.GAME_MANAGER must already exist.
 */
using UnityEngine;

public class Initializer : Photon.MonoBehaviour
{
	public GameObject boardPowerUp;
	public UILabel boardLabel;
	public UILabel boardSprite;
	public GameObject BallFlameParticle;

	void Awake ()
	{
		Global.PARTICLE = BallFlameParticle;
		GameObject netflames = GameObject.Find ("NetFlames");
		Global.NET_FLAMES = netflames.transform.GetComponentsInChildren<ParticleSystem> ();
		Global.CarsArray = GameObject.FindGameObjectsWithTag ("car");
		Global.BOARD_POWERUP = boardPowerUp;
		Global.BOARD_LABEL = boardLabel;
		Global.BOARD_SPRITE = boardSprite;
		
		Global.GAME_MANAGER.SetCamera();
		Global.GAME_MANAGER.HideLoading ();
	}
}
