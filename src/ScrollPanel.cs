/*
 * When a touch is released, casts a ray from the store camera through the touch point. Any
 * Trophy-tagged hit goes to the trophy selector, but only while the current achievement index plus
 * one does not exceed the set count stored in PlayerPrefs.
 */
using UnityEngine;

public class ScrollPanel : MonoBehaviour {
	
	public GameObject storeCamera;
	public TrophySelector achievement;
	public static bool isAchievement;

	bool isDrag;
	Vector2 endPos,	difference;
	
	void OnPress(bool isPressed)
	{
		//-- Mouse Up
		if (!isPressed)
		{
			endPos = Input.GetTouch(0).position;
			
			if(Global.GAME_MANAGER.currentAchievement + 1 <= PlayerPrefs.GetInt("BBCurrentAchievmentSet"))
			{
				RaycastHit hit;
				Ray ray = storeCamera.camera.ScreenPointToRay(endPos);
				// The ray origin is shifted 2.25 units along world z before the cast, which
				// reaches 100 units.
				ray.origin = new Vector3(ray.origin.x, ray.origin.y, ray.origin.z + 2.25f);
				if (Physics.Raycast(ray, out hit, 100))
				{
					if ( hit.collider.CompareTag("Trophy") )
					{
						achievement.SelectTrophy(hit.collider.gameObject);

					}
				}
			}
		}
	}

}
