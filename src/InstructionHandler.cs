/*
 * Shows one tutorial step at a time on the in-game overlay. SetInstruction first hides both text
 * panels, every hand pointer and the picture, then turns on only the pieces for the requested step
 * id. It stores that id and an "instruction available" flag in StaticVariables so other code can
 * tell a step is on screen. Id 100 instead calls DisableInstructions, which gives the controls
 * back, hides the overlay, clears the shared id and flag and returns the game state to GamePlay.
 * The last step of each tutorial writes a PlayerPrefs flag. The static Instance is set in Awake
 * and OnEnable and cleared in OnDisable, so callers must check it before use.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, set again in OnEnable only when empty, and cleared in OnDisable whenever it is
	/// set.
	/// </summary>
	public static InstructionHandler Instance;

	public GameObject _JoyStickBtn;

	public GameObject _JumpBtn;

	public GameObject _JoyStickHand;

	public GameObject _JumpHand;

	public GameObject _EatBtnHand;

	public GameObject _PauseBtnHand;

	public GameObject _ScoreBtnHand;

	public GameObject _TimerBtnHnd;

	public GameObject _MissionBtnHand;

	public GameObject _Panel1;

	public GameObject _Panel2;

	public GameObject _FadeImg;

	[Header ("Panel :")]
	public Text _Panel1Ins;
	public Text _Panel2Ins;
	/// <summary>
	/// The cases read indexes 0 to 7, 9 and 10, so the array needs at least 11 sprites or those
	/// cases throw when they run.
	/// </summary>
	public Sprite[] _InsSpr;
	public Image _InsImg;
	// Use this for initialization

	void Awake ()
	{
		Instance = this;



	}

	void OnEnable ()
	{
		if (Instance == null) {
			Instance = this;
		}
	}

	void OnDisable ()
	{
		if (Instance) {
			Instance = null;
		}
	}

	public void SetInstruction (int insID)
	{
		Debug.Log (insID);

		// Everything from the previous step is hidden first, so only the pieces of the requested
		// step stay visible. _FadeImg, _JoyStickBtn and _JumpBtn are not reset here, so a step
		// that does not touch them leaves them as they were.
		_Panel1Ins.text = string.Empty;
		_Panel2Ins.text = string.Empty;

		_Panel1.SetActive (false);
		_Panel2.SetActive (false);

		_JoyStickHand.SetActive (false);
		_JumpHand.SetActive (false);
		_EatBtnHand.SetActive (false);
		_PauseBtnHand.SetActive (false);
		_ScoreBtnHand.SetActive (false);
		_TimerBtnHnd.SetActive (false);
		_MissionBtnHand.SetActive (false);
		_InsImg.gameObject.SetActive (false);


		// An id that matches no case leaves everything hidden and does not change the shared id or
		// flag.
		switch (insID) {

		// Id 100 closes the tutorial instead of showing a step.
		case 100:
			DisableInstructions ();
			break;

		case 1: //courtyard
			// The jump button is hidden so that only the joystick can be used during this step.
			_JoyStickHand.SetActive (true);
			StaticVariables._iInstructionID = 1;
			StaticVariables._IsInstructionAvailable = true;
			_JoyStickBtn.SetActive (true);
			_JumpBtn.SetActive (false);
			_Panel1Ins.text = "* Move JoyStick To move player.";
			_Panel1.SetActive (true);
			break;

		case 2: //courtyard
			_JumpHand.SetActive (true);
			StaticVariables._iInstructionID = 2;
			StaticVariables._IsInstructionAvailable = true;
			// Both buttons are turned on, so the jump button hidden by step 1 comes back.
			_JoyStickBtn.SetActive (true);
			_JumpBtn.SetActive (true);
			_Panel1.SetActive (true);
			_Panel1Ins.text = "* Tap to make Dinosaur Jump.";
			break;



		// Steps 101 to 104 use the second panel and point a hand at one HUD element each. Only 104
		// stores a completion flag.
		case 101:
			_Panel2.SetActive (true);
			_Panel2Ins.text = "* Press to pause the game and check for remaining targets.";
			_PauseBtnHand.SetActive (true);
			StaticVariables._iInstructionID = 101;
			StaticVariables._IsInstructionAvailable = true;
			break;



		case 102:
			_Panel2.SetActive (true);
			_Panel2Ins.text = "* Displays time to complete level.";
			_TimerBtnHnd.SetActive (true);
			StaticVariables._iInstructionID = 102;
			StaticVariables._IsInstructionAvailable = true;
			break;

		case 103:
			_Panel2.SetActive (true);
			_Panel2Ins.text = "*Indicates score valued gained in level.";
			_ScoreBtnHand.SetActive (true);
			StaticVariables._iInstructionID = 103;
			StaticVariables._IsInstructionAvailable = true;
			break;

		case 104:
			_Panel2.SetActive (true);
			_Panel2Ins.text = "* Maps will helps to find out TARGETS for Levels.";
			_MissionBtnHand.SetActive (true);
			StaticVariables._iInstructionID = 104;
			StaticVariables._IsInstructionAvailable = true;
			// The last step of each tutorial sets a PlayerPrefs flag keyed by _sInstruction plus
			// a suffix. The suffixes here are 1, 2, 3, 4, 411, 7, 8 and 9, and each must stay
			// distinct or two tutorials share one flag.
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 1, 1);
			break;

		case 201: //game 2 shoot
			// The steps from here on dim the screen with _FadeImg and show a picture from _InsSpr
			// with the text.
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [0];
			_Panel2Ins.text = "* Swipe GREEN colored Ball and make Dinosaur to Catch.";
			StaticVariables._iInstructionID = 201;
			StaticVariables._IsInstructionAvailable = true;
			break;

		case 202: //game 2 shoot
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [1];
			_Panel2Ins.text = "* Avoid Stones and Tin Cans which will hurt Dinosaurs";
			StaticVariables._iInstructionID = 202;
			StaticVariables._IsInstructionAvailable = true;
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 2, 1);
			break;

		case 301: //game 3 trampoline
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [2];
			_Panel2Ins.text = "* Touch and Move Trampoline, And Escape Dinosaur from falling on Ground and get Hurt.";
			StaticVariables._iInstructionID = 301;
			StaticVariables._IsInstructionAvailable = true;
			break;

		case 302: //game 3 trampoline
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [3];
			_Panel2Ins.text = "* Make PERFECT jump by jumping in the middle of Trampoline.";
			StaticVariables._iInstructionID = 302;
			StaticVariables._IsInstructionAvailable = true;
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 3, 1);
			break;



		case 401: //tile level 1
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [4];
			_Panel2Ins.text = "* Tap on the Screen to make Dinosaur to Jump.";
			StaticVariables._iInstructionID = 401;
			StaticVariables._IsInstructionAvailable = true;
			break;

		case 402: //tile level 1
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [5];
			_Panel2Ins.text = "* Touch and Hold to make Dinosaurs to Jump High.";
			StaticVariables._iInstructionID = 402;
			StaticVariables._IsInstructionAvailable = true;
			break;

		// No picture for this step; _InsImg stays hidden from the reset at the top.
		case 403: //tile level 1
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_Panel2Ins.text = "* Make Continuous Jumps will help to increase your Score.";
			StaticVariables._iInstructionID = 403;
			StaticVariables._IsInstructionAvailable = true;
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 4, 1);
			break;

		// Shows the same sprite as step 402 but stores its own flag with suffix 411.
		case 411: //tile level 1
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [5];
			_Panel2Ins.text = "* Touch and Hold to make Dinosaur to Jump High.";
			StaticVariables._iInstructionID = 411;
			StaticVariables._IsInstructionAvailable = true;
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 411, 1);
			break;



		case 701: //game10 barrel run
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [6];
			_Panel2Ins.text = "* Swipe Up to make Dinosaur to Jump.";
			StaticVariables._iInstructionID = 701;
			StaticVariables._IsInstructionAvailable = true;
			break;

		case 702: //game10 barrel run
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [7];
			_Panel2Ins.text = "* Rotate Device to avoid colliding Dinosaur with Obstacles.";
			StaticVariables._iInstructionID = 702;
			StaticVariables._IsInstructionAvailable = true;
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 7, 1);
			break;



		// Uses sprite index 9; index 8 is not read by any case.
		case 801: //game11 pushing boxes
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [9];
			_Panel2Ins.text = "* Arrow indicates Crates will be moving.";
			StaticVariables._iInstructionID = 801;
			StaticVariables._IsInstructionAvailable = true;
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 8, 1);
			break;

		case 901: //game12 press button
			_FadeImg.SetActive (true);
			_Panel2.SetActive (true);
			_InsImg.gameObject.SetActive (true);
			_InsImg.sprite = _InsSpr [10];
			_Panel2Ins.text = "* Jump on Switch Crate to make Other Crates to move.";
			StaticVariables._iInstructionID = 901;
			StaticVariables._IsInstructionAvailable = true;
			PlayerPrefs.SetInt (StaticVariables._sInstruction + 9, 1);
			break;
		}

	}


	/// <summary>
	/// Turns the joystick and jump buttons back on when a step such as 1 hid them, then clears the
	/// overlay and the shared state. It is reached only through SetInstruction(100), which has
	/// already hidden the hands, the texts and the picture.
	/// </summary>
	void DisableInstructions ()
	{
		if (!_JoyStickBtn.activeInHierarchy) {
			_JoyStickBtn.SetActive (true);
		}
		if (!_JumpBtn.activeInHierarchy) {
			_JumpBtn.SetActive (true);
		}


		// Returns the game state to GamePlay; LevelData and LevelCharacterRotationHandler act only
		// in that state.
		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
		_FadeImg.SetActive (false);
		_Panel1.SetActive (false);
		_Panel2.SetActive (false);
		_InsImg.gameObject.SetActive (false);
		StaticVariables._iInstructionID = 0;
		StaticVariables._IsInstructionAvailable = false;
	}


}
