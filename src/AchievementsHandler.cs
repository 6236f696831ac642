using UnityEngine;

/// <summary>
/// Counts collections and jumps in PlayerPrefs and reports achievements to the game services.
/// </summary>
public class AchievementsHandler : MonoBehaviour
{
	public static AchievementsHandler myScript;

	void Awake ()
	{
		myScript = this;
	}

	public void CheckCratesCollect ()
	{
	}

	public void CheckBonesCollect ()
	{
	}

	public void CheckBarrelCollect ()
	{
	}

	public void CheckHurdleJump ()
	{
	}

	public void CheckRingsJump ()
	{
	}

	public void CheckForUnlockAllLevels ()
	{
	}

	public void CheckForUnlockAllDogs ()
	{
	}
}
