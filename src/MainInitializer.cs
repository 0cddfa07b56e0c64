using UnityEngine;

public class MainInitializer : MonoBehaviour
{

	public GameObject mainParent;
	public GameObject Environment;

	void Awake ()
	{
		// Keeps the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The menu root and environment are created only if absent and kept across level loads, so
		// returning to the menu does not duplicate them.
		if (!GameObject.Find ("MainParent")) {
			GameObject menuRoot = (GameObject)Instantiate (mainParent);				
			menuRoot.name = "MainParent";
			DontDestroyOnLoad (menuRoot);
		}
        
		if (!GameObject.Find ("Environment")) { 
			GameObject env = (GameObject)Instantiate (Environment);				
			env.name = "Environment"; 		
			DontDestroyOnLoad (env);
		}   
        
		
	}
	

	void Start ()
	{

		GoogleAnalytics.Client.SendScreenHit ("Main Menu");

	}
	
	void Update ()
	{
		GoogleAnalytics.Client.SendScreenHit ("Main Menu");
	}
}
