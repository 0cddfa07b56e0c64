/*
 * Holds the game's audio sources as inspector fields and exposes the most recently awakened
 * instance through a static field.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
		
		public static SoundManager instance;
		
		
		public AudioSource main,
						   bounceBoard, 
						   bounceFloor, 
						   bounceNet, 
						   basket, 
							ballThrow,
							powerUp,
							netBurning,
							win,
							gameOver,
							ballFlames,
						   WinGame,
						   level_collision,
						   perfect,
						   Epic,
						   Amezing,
						   welldone;
		
		void Awake()
		{
				instance = this;
		}
		
		
}
