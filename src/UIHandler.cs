using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The gameplay HUD and screens: score, balls, goals, pause, level complete and failed.
/// </summary>
public class UIHandler : MonoBehaviour
{
	public static UIHandler Instance;

	public GameObject _ScorePanel;
	public GameObject _BallPanel;
	public GameObject _TimerPanel;
	public GameObject _Controller;
	public Text _txtScore;
	public Text _txtBalls;
	public Text _txtTimer;
	public Text _txtMission;
	public Text _txtPauseTargets;

	public PopUpEffects _Pause;
	public PopUpEffects _LevelFail;
	public LevelCompleteHandler1 _LevelComplete;
	public GameObject _StorePage;

	int mi_Score;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// Runs after LevelManager's Start, which sets the ball-count flag. A level whose
	/// InstructionTrigger names a tutorial not yet seen starts with it, the game waiting.
	/// </summary>
	void Start ()
	{
		StaticVariables.mCurrentScene = e_SCENE_STATE.Gameplay;
		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
		_ScorePanel.SetActive (StaticVariables._bIsShowScore);
		_BallPanel.SetActive (StaticVariables._bIsShowBallCount);
		_TimerPanel.SetActive (StaticVariables._bIsTimerBasedGamePlay);
		_Controller.SetActive (!StaticVariables._bIsTCKInputControllerHide);

		InstructionTrigger _trigger = LevelData.Instance.GetComponentInChildren<InstructionTrigger> ();
		// The flag suffix SetInstruction writes: the step id's hundreds, 1 for the first tutorial, 411 as it is.
		int _id = _trigger ? (int)_trigger.mTrigger : 0;
		if (_trigger && PlayerPrefs.GetInt (StaticVariables._sInstruction + (_id == 411 ? _id : Mathf.Max (1, _id / 100))) == 0) {
			StaticVariables.mGameState = e_GAME_STATE.Instruction;
			InstructionHandler.Instance.SetInstruction (_id);
		}
	}

	/// <summary>
	/// A timer level counts down only in play and fails at zero.
	/// </summary>
	void Update ()
	{
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay || !StaticVariables._bIsTimerBasedGamePlay) {
			return;
		}
		StaticVariables._fTimerForLevels -= Time.deltaTime;
		_txtTimer.text = string.Empty + Mathf.CeilToInt (Mathf.Max (0, StaticVariables._fTimerForLevels));
		if (StaticVariables._fTimerForLevels <= 0) {
			ShowLevelFailed ();
		}
	}

	public void OnScoreIncrement (int _score, string _text)
	{
		mi_Score += _score;
		_txtScore.text = string.Empty + mi_Score;
	}

	public void UpdateBallsCount (int _count)
	{
		_txtBalls.text = string.Empty + _count;
	}

	public void ShowCompletedMissionVal (int _done, int _total, e_LEVELSTATE _state, e_OBJECT_TYPE _objectType)
	{
		_txtMission.text = (_objectType == e_OBJECT_TYPE.none ? _state.ToString () : _objectType.ToString ()) + " " + _done + "/" + _total;
	}

	/// <summary>
	/// Stars: 3, or on a timer level 1 plus one for more than a quarter and one for more than half
	/// the time left. Level bonus 100 a star; bones are a tenth of the total, paid into the coins.
	/// </summary>
	public void ShowLevelComplete ()
	{
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}
		StaticVariables.mGameState = e_GAME_STATE.LevelComplete;
		float _left = StaticVariables._bIsTimerBasedGamePlay ? StaticVariables._fTimerForLevels / LevelData.Instance._fTimerForLevels : 1;
		_LevelComplete._iTotalStarsInGame = 1 + (_left > 0.25f ? 1 : 0) + (_left > 0.5f ? 1 : 0);
		_LevelComplete._iLevelScore = _LevelComplete._iTotalStarsInGame * 100;
		_LevelComplete._iScoreBonus = mi_Score;
		_LevelComplete._iTotalScore = _LevelComplete._iLevelScore + mi_Score;
		_LevelComplete._iBonesRewards = _LevelComplete._iTotalScore / 10;

		if (PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails) <= StaticVariables._iCurrentLevel) {
			PlayerPrefs.SetInt (StaticVariables._sUnlockedLevelsDetails, Mathf.Min (StaticVariables._iCurrentLevel + 1, StaticVariables._iTotalLevel));
		}
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, PlayerPrefs.GetInt (StaticVariables._sTotalCoins) + _LevelComplete._iBonesRewards);

		_LevelComplete.gameObject.SetActive (true);
		_LevelComplete.StartCoroutine (_LevelComplete.OnEntryAnimation (e_GAME_STATE.LevelComplete));
	}

	public void ShowLevelFailed ()
	{
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}
		StaticVariables.mGameState = e_GAME_STATE.LevelFail;
		_LevelFail._iLfScoreCollected = mi_Score;
		_LevelFail._iLfBonesCollected = mi_Score / 10;
		_LevelFail.gameObject.SetActive (true);
		_LevelFail.StartCoroutine (_LevelFail.OnEntryAnimation (e_GAME_STATE.LevelFail));
	}

	public void OnButtonClick (string _btnName)
	{
		switch (_btnName) {
		case "Back":
			if (_StorePage.activeSelf) {
				_StorePage.SetActive (false);
			} else if (StaticVariables.mGameState == e_GAME_STATE.GamePlay) {
				OnButtonClick ("Pause");
			} else if (StaticVariables.mGameState == e_GAME_STATE.Pause) {
				OnButtonClick ("Resume");
			}
			break;

		case "Pause":
			if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
				return;
			}
			StaticVariables.mGameState = e_GAME_STATE.Pause;
			_txtPauseTargets.text = string.Empty;
			foreach (LevelTargets _target in LevelData.Instance._targetsList) {
				_txtPauseTargets.text += _target.mState + (_target._targetType.Count > 0 ? string.Empty : " " + _target._iCount) + "\n";
				foreach (LevelTargetType _type in _target._targetType) {
					_txtPauseTargets.text += _type.mState + " " + _type._iCount + "\n";
				}
			}
			_Pause.gameObject.SetActive (true);
			_Pause.StartCoroutine (_Pause.OnEntryAnimation (e_GAME_STATE.Pause));
			break;

		case "Resume":
			_Pause.StopAllCoroutines ();
			_Pause.StartCoroutine (_Pause.OnExitAnimation ());
			StaticVariables.mGameState = e_GAME_STATE.GamePlay;
			break;

		case "Restart":
			LoadThroughLoading (SceneManager.GetActiveScene ().name);
			break;

		case "Home":
			LoadThroughLoading ("Menu");
			break;

		case "Next":
			StaticVariables._iCurrentLevel = Mathf.Min (StaticVariables._iCurrentLevel + 1, StaticVariables._iTotalLevel);
			LoadThroughLoading ("DogSelection");
			break;

		case "Store":
			_StorePage.SetActive (true);
			break;

		// The tutorial's next step; a step with no next one (SetInstruction leaves the id) closes it.
		case "Tap":
			int _next = StaticVariables._iInstructionID == 2 ? 101 : StaticVariables._iInstructionID + 1;
			InstructionHandler.Instance.SetInstruction (_next);
			if (StaticVariables._iInstructionID != _next) {
				InstructionHandler.Instance.SetInstruction (100);
			}
			break;
		}
	}

	void LoadThroughLoading (string _scene)
	{
		StaticVariables._sSceneToLoad = _scene;
		SceneManager.LoadScene ("LoadingScene");
	}
}
