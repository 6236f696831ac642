using UnityEngine;
using Prime31;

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

	/// <summary>Adds one to the count saved under _key; reaching _target reports _achievement.</summary>
	void Count (string _key, int _target, string _achievement)
	{
		int _count = PlayerPrefs.GetInt (_key) + 1;
		PlayerPrefs.SetInt (_key, _count);
		if (_count == _target)
			PlayGameServices.unlockAchievement (_achievement);
	}

	public void CheckCratesCollect ()
	{
		Count ("CratesCollected", 50, "CrateCrusher");
	}

	public void CheckBonesCollect ()
	{
		Count ("BonesCollected", 500, "BoneCollector");
	}

	public void CheckBarrelCollect ()
	{
		Count ("BarrelsCollected", 25, "BarrelBuster");
	}

	public void CheckHurdleJump ()
	{
		Count ("HurdlesJumped", 50, "HurdleJumper");
	}

	public void CheckRingsJump ()
	{
		Count ("RingsJumped", 50, "RingJumper");
	}

	public void CheckForUnlockAllLevels ()
	{
		if (PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails) >= StaticVariables._iTotalLevel)
			PlayGameServices.unlockAchievement ("AllLevelsUnlocked");
	}

	public void CheckForUnlockAllDogs ()
	{
		if (PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails) == "11111111")
			PlayGameServices.unlockAchievement ("AllDogsUnlocked");
	}
}
