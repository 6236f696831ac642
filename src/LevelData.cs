/*
 * Holds one level's mission targets and counts them down as gameplay events are reported. Each
 * On... method lowers the matching LevelTargets entry, or for hits the matching LevelTargetType.
 * Most of them also send progress to UIHandler. Finished entries are removed, and
 * CheckForLevelComplete is scheduled 0.25 s later; it shows the level-complete screen once the
 * list is empty. Start records the starting counts, hands the map objects to MapHandler, marks
 * bonus bone levels and copies the level timer into StaticVariables.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelTargets
{
	public e_LEVELSTATE mState;
	public int _iCount;
	public int _iTotalBalls;


	/// <summary>
	/// Copied from _iCount in SetDataInStart when that is above zero. Progress is shown as initial
	/// minus remaining, for example 5 and 3 give "2 of 5".
	/// </summary>
	[HideInInspector]
	public int _iInitialCount;

	public List<LevelTargetType> _targetType = new List<LevelTargetType> ();
}

[System.Serializable]
public class LevelTargetType
{
	public e_OBJECT_TYPE mState;
	public int _iCount;

	[HideInInspector]
	public int _iInitialCount;


}

public class LevelData : MonoBehaviour
{
	public static LevelData Instance;

	/// <summary>
	/// Entries are removed as they are finished, so an empty list means every target is met.
	/// </summary>
	public List<LevelTargets> _targetsList;

	public GameObject[] _ObjectsForMap;

	public Transform _stPt;

	public float _fTimerForLevels;
	public bool _isTimerBased = true;


	void Awake ()
	{
		Instance = this;

	}

	void Start ()
	{
		SetDataInStart ();
		SetMapData ();
		CheckIsBoneCollectionLevel ();

		StaticVariables._fTimerForLevels = _fTimerForLevels;
	}


	/// <summary>
	/// Sends the map objects to MapHandler when there are any; otherwise the map is hidden. It does
	/// nothing without a MapHandler.
	/// </summary>
	public void SetMapData ()
	{
		if (MapHandler.Instance && _ObjectsForMap.Length > 0) {
			MapHandler.Instance.InitializeMapDatas (_ObjectsForMap);
		} else if (MapHandler.Instance) {
			MapHandler.Instance.gameObject.SetActive (false);
		}
	}

	void OnEnable ()
	{
		if (Instance == null) {
			Instance = this;
		}
	}

	void OnDisable ()
	{
		if (Instance != null) {
			Instance = null;
		}
	}


	#region Methods :

	/// <summary>
	/// Counts of zero or less leave _iInitialCount at its default of 0.
	/// </summary>
	void SetDataInStart ()
	{
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets temp = _targetsList [i];
			if (temp._iCount > 0) {
				temp._iInitialCount = temp._iCount;
			}

			List<LevelTargetType> targetTypeList = temp._targetType;
			for (int j = targetTypeList.Count - 1; j >= 0; j--) {
				LevelTargetType _targetType = targetTypeList [j];
				if (_targetType._iCount > 0) {
					_targetType._iInitialCount = _targetType._iCount;
				}
			}
		}
	}

	/// <summary>
	/// A bonus entry is set to 0 but kept in the list, and the flag it sets makes
	/// CheckForLevelComplete refuse to finish. This class never clears that flag.
	/// </summary>
	void CheckIsBoneCollectionLevel ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.BoneCollection_Bonus) {
				StaticVariables._bIsBonusBoneCollectionLevel = true;
				tempLS._iCount = 0;
			}
		}
	}

	#endregion

	#region Level Complete Checking Methods


	public void OnCollectBones ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		// The loops walk the list backwards so that removing the current entry does not skip the
		// next one.
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.BoneCollections) {
				AchievementsHandler.myScript.CheckBonesCollect ();
				tempLS._iCount = tempLS._iCount - 1;
				UIHandler.Instance.ShowCompletedMissionVal (tempLS._iInitialCount - tempLS._iCount, tempLS._iInitialCount, e_LEVELSTATE.BoneCollections, e_OBJECT_TYPE.none);
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

			// A bonus entry starts at 0, so the first bone brings it to -1 and removes it.
			if (tempLS.mState == e_LEVELSTATE.BoneCollection_Bonus) {
				tempLS._iCount = tempLS._iCount - 1;
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}
		}

		// The check is delayed 0.25 s after the counters change. Several events close together
		// schedule several checks.
		Invoke ("CheckForLevelComplete", 0.25f);
	}

	public void OnHitObjects (e_OBJECT_TYPE MHitObjectType)
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		// The hit sound plays for any hit once the list is not empty, even when no target matches.
		SoundManager.Instance.OnHitSound ();
		// Only HitTarget entries count hits. Each type whose mState matches the hit object is
		// lowered, and a type at zero is removed. The whole entry goes once all its types are
		// gone, for example two types at 1 each need one hit of each kind.
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.HitTarget) {
				List<LevelTargetType> tempLT = tempLS._targetType;
				for (int j = tempLT.Count - 1; j >= 0; j--) {
					LevelTargetType _targetType = tempLT [j];
					if (_targetType.mState == MHitObjectType) {
						AchievementsHandler.myScript.CheckBarrelCollect ();
						_targetType._iCount = _targetType._iCount - 1;
						UIHandler.Instance.ShowCompletedMissionVal (_targetType._iInitialCount - _targetType._iCount, _targetType._iInitialCount, e_LEVELSTATE.HitTarget, _targetType.mState);
						if (_targetType._iCount <= 0) {
							tempLT.Remove (_targetType);
						}
					}
				}
				if (tempLT.Count <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	public void OnScoreIncrement (int scoreVal)
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.Score) {
				// Subtracts the whole score, so the count can go below zero. With an initial 100,
				// remaining 20 and a gain of 50, the count is -30, the panel shows 130 of 100, and
				// the entry is removed.
				tempLS._iCount = tempLS._iCount - scoreVal;
				UIHandler.Instance.ShowCompletedMissionVal (tempLS._iInitialCount - tempLS._iCount, tempLS._iInitialCount, e_LEVELSTATE.Score, e_OBJECT_TYPE.none);
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	public void OnCollectingBall ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.Ball_Throw_HitCountBall) {
				tempLS._iCount = tempLS._iCount - 1;
				UIHandler.Instance.ShowCompletedMissionVal (tempLS._iInitialCount - tempLS._iCount, tempLS._iInitialCount, e_LEVELSTATE.Ball_Throw_HitCountBall, e_OBJECT_TYPE.none);
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	public void OnTrampolineJump ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.Trampoline_PrefectJumpCount) {
				tempLS._iCount = tempLS._iCount - 1;
				UIHandler.Instance.ShowCompletedMissionVal (tempLS._iInitialCount - tempLS._iCount, tempLS._iInitialCount, e_LEVELSTATE.Trampoline_PrefectJumpCount, e_OBJECT_TYPE.none);
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	public void OnHurdleRunCompleted ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.HurdleRun) {
				
				AchievementsHandler.myScript.CheckHurdleJump ();

				tempLS._iCount = tempLS._iCount - 1;
				UIHandler.Instance.ShowCompletedMissionVal (tempLS._iInitialCount - tempLS._iCount, tempLS._iInitialCount, e_LEVELSTATE.HurdleRun, e_OBJECT_TYPE.none);
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	public void OnRingsCollected ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.RingsRun) {
				
				AchievementsHandler.myScript.CheckRingsJump ();

				tempLS._iCount = tempLS._iCount - 1;
				UIHandler.Instance.ShowCompletedMissionVal (tempLS._iInitialCount - tempLS._iCount, tempLS._iInitialCount, e_LEVELSTATE.RingsRun, e_OBJECT_TYPE.none);
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	/// <summary>
	/// Unlike the methods above, this and OnCatChase send no progress to UIHandler.
	/// </summary>
	public void OnWaterTileComplete ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.WaterTile) {
				tempLS._iCount = tempLS._iCount - 1;
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	public void OnCatChase ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			return;
		}
		for (int i = _targetsList.Count - 1; i >= 0; i--) {
			LevelTargets tempLS = _targetsList [i];
			if (tempLS.mState == e_LEVELSTATE.Cat_Chase) {
				tempLS._iCount = tempLS._iCount - 1;
				if (tempLS._iCount <= 0) {
					_targetsList.Remove (tempLS);
				}
			}

		}

		Invoke ("CheckForLevelComplete", 0.25f);
	}

	/// <summary>
	/// Checks the level is still in GamePlay when the delayed call runs, so a level already failed
	/// or paused at that moment is not completed.
	/// </summary>
	void CheckForLevelComplete ()
	{
		if (_targetsList == null || _targetsList.Count <= 0) {
			if (StaticVariables.mGameState == e_GAME_STATE.GamePlay && !StaticVariables._bIsBonusBoneCollectionLevel) {
				UIHandler.Instance.ShowLevelComplete ();
			}
		}
	}

	#endregion



}
