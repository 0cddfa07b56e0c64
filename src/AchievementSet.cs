using UnityEngine;

/// <summary>
/// One of the five mission sets on the missions wall; showing it brings each of its trophies up to
/// date.
/// </summary>
public class AchievementSet : MonoBehaviour {

	public void SetTrophies()
	{
		foreach (Trophy trophy in GetComponentsInChildren<Trophy>())
		{
			trophy.CheckUnlock();
		}
	}
}
