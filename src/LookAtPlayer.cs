/*
 * Turns this object every frame to face the Target transform.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour
{
	public Transform Target;
	
	[ExecuteInEditMode()]
	void Start()
	{
	}
	
	void Update()
	{
		transform.LookAt(Target);
	
	}
}
