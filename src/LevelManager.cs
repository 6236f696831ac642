/*
 * Picks and activates this scene's level object for StaticVariables._iCurrentLevel, spawns the
 * chosen dog and points AutoCam at it. It also sets the ball count for ball levels and offers
 * particle helpers. Seven lists built in the constructor map global level numbers to a position
 * within one game mode. That position indexes _LevelObjects, clamped to the last entry. Awake
 * resets the shared StaticVariables flags before the level object and its LevelData become active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;

public class LevelManager : MonoBehaviour
{


	public static LevelManager Instance;

	public GameObject[] _LevelObjects;
	public int _iDummyLevelNo;
	public bool _bIsDummyLevelEnabled;

	int _iLevelIndex;

	/// <summary>
	/// A level's position in its list is the index into _LevelObjects. For example, level 25 is at
	/// index 1 in _FreeRoamRiver, so _LevelObjects[1] is activated.
	/// </summary>
	List<int> _FreeRoamLawn;
	List<int> _FreeRoamRiver;
	List<int> _FreeRoamRural;
	List<int> _BallThrow;
	List<int> _Trampoline;
	List<int> _Hurdle;
	List<int> _WaterTile;

	[Header ("Particles:")]
	public GameObject _CoinParticle;
	public GameObject _ScratchPoleParticle;

	[Header ("Dogs :")]
	public GameObject[] _Dogs;


	public LevelManager ()
	{
		_iDummyLevelNo = 1;

		_FreeRoamLawn = new List<int> {
			5,
			14,
			24,
			31,
			44,
			52
		};

		_FreeRoamRiver = new List<int> {
			1,
			25,
			30,
			49,
			54,
			60
		};

		_FreeRoamRural = new List<int> {
			8,
			10,
			15,
			36,
			45,
			57
		};

		_BallThrow = new List<int> {
			2,
			12,
			20,
			23,
			27,
			33,
			39,
			47,
			55
		};

		_Trampoline = new List<int> {
			3,
			9,
			17,
			26,
			32,
			34,
			41,
			50,
			58
		};

		_Hurdle = new List<int> {
			4,
			7,
			13,
			16,
			19,
			21,
			22,
			29,
			35,
			37,
			40,
			42,
			46,
			48,
			53,
			56
		};

		_WaterTile = new List<int> {
			6,
			11,
			18,
			28,
			38,
			43,
			51,
			59
		};
	}

	void Awake ()
	{
		Instance = this;

		// These flags are static and outlive scene loads, so they are reset here before the level
		// setup below can set them again.
		StaticVariables._bIsHitAllBallGamePlay = false;
		StaticVariables._bIsShowScore = true;
		StaticVariables._bIsShowBallCount = false;
		StaticVariables._bIsBonusBoneCollectionLevel = false;
		StaticVariables._bIsTCKInputControllerHide = false;

		OnStartSelectDog ();

		_iLevelIndex = getLevelNoFromList ();
		print ("Level No:" + _iLevelIndex);

		// A number that is too large is clamped to the last level object, so _LevelObjects must
		// hold at least one entry.
		if (_iLevelIndex >= _LevelObjects.Length) {
			_iLevelIndex = _LevelObjects.Length - 1;
		}
		_LevelObjects [_iLevelIndex].SetActive (true);

		// The level object must carry a LevelData component, or this line throws.
		StaticVariables._bIsTimerBasedGamePlay = _LevelObjects [_iLevelIndex].GetComponent<LevelData> ()._isTimerBased;


	}

	void Start ()
	{
		SetLevelDatas ();
	}

	/// <summary>
	/// Looks only at the first target of the level, so _targetsList must not be empty. A
	/// Ball_Throw_DontMissBall target is turned into Ball_Throw_HitBalls, with
	/// _bIsHitAllBallGamePlay set to record the stricter rule.
	/// </summary>
	void SetLevelDatas ()
	{
		if (BallManager.staticscript_ballManager) {
			if (_LevelObjects [_iLevelIndex].GetComponent<LevelData> ()._targetsList [0]._iTotalBalls > 0) {
				BallManager.staticscript_ballManager.mi_numberOfBalls = _LevelObjects [_iLevelIndex].GetComponent<LevelData> ()._targetsList [0]._iTotalBalls;
				UIHandler.Instance.UpdateBallsCount (BallManager.staticscript_ballManager.mi_numberOfBalls);
				StaticVariables._bIsShowBallCount = true;
				print ("Show Ball Count--");

				if (_LevelObjects [_iLevelIndex].GetComponent<LevelData> ()._targetsList [0].mState == e_LEVELSTATE.Ball_Throw_DontMissBall) {
					StaticVariables._bIsHitAllBallGamePlay = true;
					_LevelObjects [_iLevelIndex].GetComponent<LevelData> ()._targetsList [0].mState = e_LEVELSTATE.Ball_Throw_HitBalls;
				}
			}
		}
	}

	/// <summary>
	/// The first list that contains the level number wins. A number found in no list gives index 0.
	/// The ball, trampoline and hurdle modes also set the flag that hides the TCK input controller.
	/// </summary>
	int getLevelNoFromList ()
	{
		int LevelNo = 0;
		if (_FreeRoamLawn.Contains (StaticVariables._iCurrentLevel)) {
			LevelNo = _FreeRoamLawn.IndexOf (StaticVariables._iCurrentLevel);
		} else if (_FreeRoamRiver.Contains (StaticVariables._iCurrentLevel)) {
			LevelNo = _FreeRoamRiver.IndexOf (StaticVariables._iCurrentLevel);
		} else if (_FreeRoamRural.Contains (StaticVariables._iCurrentLevel)) {
			LevelNo = _FreeRoamRural.IndexOf (StaticVariables._iCurrentLevel);
		} else if (_BallThrow.Contains (StaticVariables._iCurrentLevel)) {
			LevelNo = _BallThrow.IndexOf (StaticVariables._iCurrentLevel);
			StaticVariables._bIsTCKInputControllerHide = true;

		} else if (_Trampoline.Contains (StaticVariables._iCurrentLevel)) {
			LevelNo = _Trampoline.IndexOf (StaticVariables._iCurrentLevel);
			StaticVariables._bIsTCKInputControllerHide = true;

		} else if (_Hurdle.Contains (StaticVariables._iCurrentLevel)) {
			LevelNo = _Hurdle.IndexOf (StaticVariables._iCurrentLevel);
			StaticVariables._bIsTCKInputControllerHide = true;

		} else if (_WaterTile.Contains (StaticVariables._iCurrentLevel)) {
			LevelNo = _WaterTile.IndexOf (StaticVariables._iCurrentLevel);
		}
		return LevelNo;
	}

	public void ShowCoinParticle (Vector3 pos)
	{
		Instantiate (_CoinParticle, pos, Quaternion.identity);
	}

	public void ShowScratchPoleParticle (Vector3 pos)
	{
		// Raised 0.25 units and tilted -90 degrees on x. Unlike the coin particle, this copy is
		// destroyed after 2 s.
		pos = pos + new Vector3 (0, 0.25f, 0);
		GameObject _goParticle = Instantiate (_ScratchPoleParticle, pos, Quaternion.identity);
		_goParticle.transform.eulerAngles = new Vector3 (-90, 0, 0);
		Destroy (_goParticle, 2.0f);
	}



	void OnStartSelectDog ()
	{
		// _iCurrentDog counts from 1, so dog 1 spawns _Dogs[0].
		Instantiate (_Dogs [StaticVariables._iCurrentDog - 1]);
		// The camera target is looked up 0.1 s later rather than right after Instantiate.
		Invoke ("setAutoCamTarget", 0.1f);

	}

	void setAutoCamTarget ()
	{
		// TileLevelScene and HurdleScene follow the Player-tagged object. Other scenes follow the
		// object named "DogLookAtPoistion_CAM", which must exist or the lookup throws.
		if (AutoCam.Instance) {
			if (SceneManager.GetActiveScene ().name == "TileLevelScene") {
				AutoCam.Instance.SetTarget (GameObject.FindGameObjectWithTag ("Player").transform);
			} else if (SceneManager.GetActiveScene ().name == "HurdleScene") {
				AutoCam.Instance.SetTarget (GameObject.FindGameObjectWithTag ("Player").transform);
			} else {
				AutoCam.Instance.SetTarget (GameObject.Find ("DogLookAtPoistion_CAM").transform);
			}

		
		}
	}
}
