/*
 * Drives the dog selection menu: a row of dog models that the player pages through with the arrow
 * buttons, plus three accessory tabs (hat, glass, tie) that each hold five items. Button presses
 * arrive as strings in OnButtonClick, which sets the shared StaticVariables.mMenuState to None and
 * runs the real handler after a delay through Invoke, and the delayed handler normally restores
 * DogSelection, so input is blocked in between. Ownership lives in PlayerPrefs strings with one
 * character per item, where '1' means unlocked; purchases subtract coins and flip that character,
 * and the CheckFor methods read it to choose between Play and Buy. Dog numbers are 1-based
 * throughout, so every array and string access uses the number minus one. Many methods are reached
 * only by name through Invoke or iTween callbacks, so renaming one breaks those calls without a
 * compile error.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DogSelectionHandler : MonoBehaviour {

	/// <summary>
	/// Static handle set in Start and OnEnable and cleared in OnDisable; the unlock result methods
	/// call through it, so it must point at the live menu.
	/// </summary>
	public static DogSelectionHandler Instance;

	/// <summary>
	/// Which tab is open. None is the default until Start switches to Dog, and OnButtonClick reads
	/// it to decide what Next, Prev, Buy and item buttons mean.
	/// </summary>
	enum e_DogSelectionState{
		None,
		Dog,
		Cap,
		Tie,
		Glass,
	}

	/// <summary>
	/// Dog models in order; dog number n (as held in _iSelectedDog and
	/// StaticVariables._iCurrentDog) is _Dogs[n - 1]. Each one is expected to carry an Animator and
	/// a MenuAnimationController.
	/// </summary>
	public GameObject[] _Dogs;
	/// <summary>
	/// Shared arrow buttons: on the Dog tab they page dogs; on accessory tabs their Image is
	/// toggled by the item arrow checks while SetNextAndPrevButtonDisableInUpgrades hides the
	/// objects.
	/// </summary>
	public GameObject btn_NextDog, btn_PrevDog;
	public GameObject btn_Play;
	public GameObject btn_Buy;
	public GameObject btn_FBConnect;
	/// <summary>
	/// Prompt shown or hidden by UpgradeDogVisibility.
	/// </summary>
	public GameObject g_UpgradeDog;

	/// <summary>
	/// Panel for unlocking dogs 3 to 8 by watching videos; its first child holds the progress
	/// Image.
	/// </summary>
	public GameObject Watch_AVideo;

	public Text _CoinCount;
	/// <summary>
	/// Cleared while a dog is moving and set again by EnableTouch when the incoming tween
	/// completes; OnButtonClick ignores all input while it is false.
	/// </summary>
	bool isTouchEnabled = true;

	/// <summary>
	/// Number of the dog shown in the center; it can differ from StaticVariables._iCurrentDog while
	/// the player browses locked dogs.
	/// </summary>
	int _iSelectedDog;

	public Image _DogBtn, _HatBtn, _TieBtn, _GlassBtn;

	/// <summary>
	/// Used both as the sideways offset for parked dogs (x = ±5.3) and as the base for tween
	/// timings: /2 gives 2.65 s and /3 about 1.77 s.
	/// </summary>
	float _fDogMovementSpeed = 5.3f;

	/// <summary>
	/// Item on each accessory tab, 0 for none and 1 to 5 for an item; item k maps to child array
	/// index k - 1 and to character k - 1 of its unlock string.
	/// </summary>
	int currentHat, currentGlass, currentTie;

	e_DogSelectionState mDogSelectionState;
	float _fDogDistance;

	[Header ("Dog Properties:")]
	public Text _DogName;
	public Image _AttackProperty;
	public Image _JumpProperty, _SpeedProperty;
	/// <summary>
	/// Per-dog arrays indexed by dog number minus one; they need at least as many entries as _Dogs,
	/// since SetDogProperties reads them for whichever dog is centered.
	/// </summary>
	public string[] _DogNamesString = new string[0];
	public float[] _DogSpeedValues = new float[0], _DogJumpValues = new float[0], _DogAttackValues = new float[0];
	public UpgradesHandler _UpgradeScript;

	/// <summary>
	/// Order matters: the centered dog is set before SetDogProperties so that _iSelectedDog is
	/// valid when the stat arrays are indexed; the unlock check runs one second later through
	/// Invoke.
	/// </summary>
	void Start() {
		Instance = this;
		UpdateCoinValues ();
		SetSelectedDogInCenterOnStart ();
		SetDogProperties ();
		Invoke ("CheckForDogsUnlock", 1f);
	}

	/// <summary>
	/// Re-registers Instance if OnDisable cleared it, and asks the achievements handler to recheck
	/// the all-dogs unlock each time the menu is shown.
	/// </summary>
	void OnEnable(){
		if (Instance == null)
			Instance = this;
		AchievementsHandler.myScript.CheckForUnlockAllDogs ();
	}

	void OnDisable(){
		if (Instance != null) {
			Instance = null;
		}
	}

	/// <summary>
	/// Runs once, a second after Start. When the saved unlock string is not eight '1' characters
	/// and the selection counter is exactly 10, it logs and resets the counter to 0.
	/// </summary>
	void CheckForDogsUnlock() {

		if (PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails) != "11111111" && StaticVariables._iDogSelectionCount == 10) {
			Debug.Log ("Check for Dog UNLOCK NATIVEEEE ");
			StaticVariables._iDogSelectionCount = 0;
		}
	}

	//called when the dog selection menu buttons are pressed.
	public void OnButtonClick(string _btnStr) {

		// Two gates: touch must be enabled (no dog move in flight) and the shared menu state must
		// be DogSelection; each accepted delayed action sets the state to None, which blocks
		// further presses until the handler restores it.
		if (!isTouchEnabled)
			return;
		if (StaticVariables.mMenuState != e_MENUSTATE.DogSelection)
			return;
	
		// A tab press only acts when that tab is not already open; setSelectedEnabled recolors the
		// tabs at once, while the model and arrow changes wait _fButtonClickAnimationTime in
		// ChangeSelections.
		if (_btnStr == "Dog" && mDogSelectionState != e_DogSelectionState.Dog){
			StaticVariables.mMenuState = e_MENUSTATE.None;
			mDogSelectionState = e_DogSelectionState.Dog;
			setSelectedEnabled();
			Invoke("ChangeSelections", StaticVariables._fButtonClickAnimationTime);
		}
		else if (_btnStr == "Cap" && mDogSelectionState != e_DogSelectionState.Cap) {
			StaticVariables.mMenuState = e_MENUSTATE.None;
			mDogSelectionState = e_DogSelectionState.Cap;
			setSelectedEnabled();
			Invoke("ChangeSelections", StaticVariables._fButtonClickAnimationTime);
		}
		else if (_btnStr == "Tie" && mDogSelectionState != e_DogSelectionState.Tie){
			StaticVariables.mMenuState = e_MENUSTATE.None;
			mDogSelectionState = e_DogSelectionState.Tie;
			setSelectedEnabled();
			Invoke("ChangeSelections", StaticVariables._fButtonClickAnimationTime);
		}
		else if (_btnStr == "Glass" && mDogSelectionState != e_DogSelectionState.Glass){
			StaticVariables.mMenuState = e_MENUSTATE.None;
			mDogSelectionState = e_DogSelectionState.Glass;
			setSelectedEnabled();
			Invoke("ChangeSelections", StaticVariables._fButtonClickAnimationTime);
		} else if (_btnStr == "Play") {
			StaticVariables.mMenuState = e_MENUSTATE.None;
			Invoke ("OnPlayClick", StaticVariables._fButtonClickAnimationTime);
		} else {

			// Any other string is read by the open tab, so the same "Buy" label buys a dog, hat,
			// glass or tie depending on mDogSelectionState.
			switch (mDogSelectionState) {
			case e_DogSelectionState.Dog:
				if (_btnStr == "Next") {
					StaticVariables.mMenuState = e_MENUSTATE.None;
					Invoke ("OnNextDogClick", StaticVariables._fButtonClickAnimationTime);
				} else if (_btnStr == "Prev") {
					StaticVariables.mMenuState = e_MENUSTATE.None;
					Invoke ("OnPrevDogClick", StaticVariables._fButtonClickAnimationTime);
				} else if (_btnStr == "Buy") {
					StaticVariables.mMenuState = e_MENUSTATE.None;
					Invoke ("OnPurchaseDog", StaticVariables._fButtonClickAnimationTime);
				} else if (_btnStr == "Connect") {
				}
				break;

			case e_DogSelectionState.Cap:
				if (_btnStr == "Buy") {
					Debug.Log (mDogSelectionState);
					StaticVariables.mMenuState = e_MENUSTATE.None;
					Invoke ("OnPurchaseHat", StaticVariables._fButtonClickAnimationTime);
				} else if (_btnStr == "Hat1") {
					currentHat = 1;
					OnHatUpgradeClick ();
				} else if (_btnStr == "Hat2") {
					currentHat = 2;
					OnHatUpgradeClick ();
				} else if (_btnStr == "Hat3") {
					currentHat = 3;
					OnHatUpgradeClick ();
				} else if (_btnStr == "Hat4") {
					currentHat = 4;
					OnHatUpgradeClick ();
				} else if (_btnStr == "Hat5") {
					currentHat = 5;
					OnHatUpgradeClick ();
				}
				break;

			case e_DogSelectionState.Glass:
				if (_btnStr == "Buy") {
					Debug.Log (mDogSelectionState);
					StaticVariables.mMenuState = e_MENUSTATE.None;
					Invoke ("OnPurchaseGlass", StaticVariables._fButtonClickAnimationTime);
				} else if (_btnStr == "Glass1") {
					currentGlass = 1;
					OnGlassUpgradeClick ();
				} else if (_btnStr == "Glass2") {
					currentGlass = 2;
					OnGlassUpgradeClick ();
				} else if (_btnStr == "Glass3") {
					currentGlass = 3;
					OnGlassUpgradeClick ();
				} else if (_btnStr == "Glass4") {
					currentGlass = 4;
					OnGlassUpgradeClick ();
				} else if (_btnStr == "Glass5") {
					currentGlass = 5;
					OnGlassUpgradeClick ();
				}
				break;
			case e_DogSelectionState.Tie:
				if (_btnStr == "Buy") {
					Debug.Log (mDogSelectionState);
					StaticVariables.mMenuState = e_MENUSTATE.None;
					Invoke ("OnPurchaseTie", StaticVariables._fButtonClickAnimationTime);
				} else if (_btnStr == "Tie1") {
					currentTie = 1;
					OnTieUpgradeClick ();
				} else if (_btnStr == "Tie2") {
					currentTie = 2;
					OnTieUpgradeClick ();
				} else if (_btnStr == "Tie3") {
					currentTie = 3;
					OnTieUpgradeClick ();
				} else if (_btnStr == "Tie4") {
					currentTie = 4;
					OnTieUpgradeClick ();
				} else if (_btnStr == "Tie5") {
					currentTie = 5;
					OnTieUpgradeClick ();
				}
				break;
			}

		}
	}

	public void UpdateCoinValues() {
		// Shows the saved coin total; PlayerPrefs.GetInt returns 0 when the key has never been
		// set.
		_CoinCount.text = "" + PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
	}

	/// <summary>
	/// Delayed tail of a tab change, run via Invoke from OnButtonClick.
	/// </summary>
	void ChangeSelections() {
		MovetoEnabledDogOnUpgrades ();
		SetUpgradedModelsBasedOnSelected ();
	}

	void setSelectedEnabled(){

		// All four tabs dim to 65% alpha first, then the open one returns to full alpha; with None
		// no tab is highlighted.
		_DogBtn.color = new Color (1, 1, 1, 0.65f);
		_HatBtn.color = new Color (1, 1, 1, 0.65f);
		_TieBtn.color = new Color (1, 1, 1, 0.65f);
		_GlassBtn.color = new Color (1, 1, 1, 0.65f);

		switch (mDogSelectionState) {
		case e_DogSelectionState.Cap:
			_HatBtn.color = new Color (1, 1, 1, 1f);
			break;
		case e_DogSelectionState.Dog:
			_DogBtn.color = new Color (1, 1, 1, 1f);
			break;
		case e_DogSelectionState.Glass:
			_GlassBtn.color = new Color (1, 1, 1, 1f);
			break;
		case e_DogSelectionState.Tie:
			_TieBtn.color = new Color (1, 1, 1, 1f);
			break;
		}
	}

	void SetUpgradedModelsBasedOnSelected() {
	}

	/// <summary>
	/// Resyncs the scene after a tab change: recenters the saved current dog, parks the rest, then
	/// sets up arrows and the upgrade panel for the open tab.
	/// </summary>
	void MovetoEnabledDogOnUpgrades(){

		//FIND SELECTED DOG
		_iSelectedDog = StaticVariables._iCurrentDog;
		//MOVE IT TO THE CENTER
		for (int i = 0; i < _Dogs.Length; i++) {
				// Dogs before the selected one park on the left, the rest on the right. Example:
				// with dog 3 selected, indices 0 and 1 go to x = -5.3, index 2 and up to x = 5.3,
				// and every index but 2 is hidden.
				if (i < _iSelectedDog-1) {
						_Dogs [i].transform.localPosition = new Vector3 (-_fDogMovementSpeed, _Dogs [i].transform.localPosition.y, _Dogs [i].transform.localPosition.z);
				} else {
						_Dogs [i].transform.localPosition = new Vector3 (_fDogMovementSpeed, _Dogs [i].transform.localPosition.y, _Dogs [i].transform.localPosition.z);
				}


			if (i != _iSelectedDog - 1)
				_Dogs [i].SetActive (false);

		}
		// The selected dog is shown at x = 0; since _iSelectedDog was just reset from the saved
		// dog, any browsing of locked dogs is discarded here.
		_Dogs [_iSelectedDog-1].SetActive (true);
		_Dogs [_iSelectedDog-1].transform.localPosition = new Vector3 (0, _Dogs [_iSelectedDog-1].transform.localPosition.y, _Dogs[_iSelectedDog-1].transform.localPosition.z);
		_Dogs [_iSelectedDog-1].GetComponent<Animator> ().SetTrigger ("Idle");


		//ACTIVATE DOGS NEXT AND PREV BASED ON THE SELECTION
		if (mDogSelectionState == e_DogSelectionState.Dog) {
			// On the Dog tab the arrows are shown and page dogs; on an accessory tab the current
			// item is reloaded from its saved StaticVariables value, the arrow Images are set for
			// it, and the arrow objects are then hidden.
			_UpgradeScript.DisableUpgrades ();
			CheckForDogNextAndPrevVisibility ();
			SetNextAndPrevButtonDisableInUpgrades (true);
		} else if (mDogSelectionState == e_DogSelectionState.Cap) {
			_UpgradeScript.EnableUpgrades ("Hat");
			currentHat = StaticVariables._iCurrentDogHat;
			CheckForHatNextPrevButton ();
			SetNextAndPrevButtonDisableInUpgrades (false);
		} else if (mDogSelectionState == e_DogSelectionState.Glass) {
			_UpgradeScript.EnableUpgrades ("Glass");
			currentGlass = StaticVariables._iCurrentDogGlass;
			CheckForGlassNextPrevButton ();
			SetNextAndPrevButtonDisableInUpgrades (false);
		} else if (mDogSelectionState == e_DogSelectionState.Tie) {
			_UpgradeScript.EnableUpgrades ("Tie");
			currentTie = StaticVariables._iCurrentDogTie;
			CheckForTieNextPrevButton ();
			SetNextAndPrevButtonDisableInUpgrades (false);
		}

		//CHECK FOR PURCHASED
		CheckForDogPurchasedOrNot ();
		// Restores input only after all the steps above, ending the lock set by OnButtonClick.
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
	}

	//sets the current selected in the center, to active.
	void SetSelectedDogInCenterOnStart() {
		// Same layout as MovetoEnabledDogOnUpgrades but fixed to the Dog tab; here only dogs
		// before the selected one are moved (to the left), and every dog is hidden before the
		// selected one is shown again.
		_iSelectedDog = StaticVariables._iCurrentDog;
		mDogSelectionState = e_DogSelectionState.Dog;
		SetUpgradedModelsBasedOnSelected ();
			for (int i = 0; i < _Dogs.Length; i++) {
				if (i < _iSelectedDog-1)
					_Dogs [i].transform.localPosition = new Vector3 (-_fDogMovementSpeed, _Dogs [i].transform.localPosition.y, _Dogs [i].transform.localPosition.z);
				_Dogs [i].SetActive (false);
			}
			_Dogs [_iSelectedDog-1].SetActive (true);
			_Dogs [_iSelectedDog-1].transform.localPosition = new Vector3 (0, _Dogs [_iSelectedDog-1].transform.localPosition.y, _Dogs[_iSelectedDog-1].transform.localPosition.z);
			// Turns the centered dog to a y angle of 150 degrees; only this start layout sets the
			// rotation.
			_Dogs [_iSelectedDog-1].transform.localEulerAngles = new Vector3 (0, 150, 0);
			_Dogs [_iSelectedDog-1].GetComponent<Animator> ().SetTrigger ("Idle");

			CheckForDogNextAndPrevVisibility ();
			CheckForDogPurchasedOrNot ();
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
	}

	void Update(){
		print (_iSelectedDog);

		// Hides the video unlock panel every frame while dog 1 or 2 is centered, since
		// check_BalanceVideo only handles dogs 3 to 8.
		if (_iSelectedDog == 1 || _iSelectedDog == 2) {
			Watch_AVideo.SetActive (false);
		}

	}
	/// <summary>
	/// For locked dogs 3 to 8, shows the video panel and fills its first child's Image from that
	/// dog's saved progress key ("V3" to "V8"); any other dog number leaves the panel as it is.
	/// </summary>
	void check_BalanceVideo()
	{
		if (_iSelectedDog == 3) {
			Watch_AVideo.SetActive (true);
			Watch_AVideo.transform.GetChild (0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V3");
		}

		else if (_iSelectedDog == 4) {
			Watch_AVideo.SetActive (true);
			Watch_AVideo.transform.GetChild (0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V4");
		}

		else if (_iSelectedDog == 5) {
			Watch_AVideo.SetActive (true);
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V5");
		}

		else if (_iSelectedDog == 6) {
			Watch_AVideo.SetActive (true);
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V6");
		}

		else if (_iSelectedDog == 7) {
			Watch_AVideo.SetActive (true);
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V7");
		}
		else if (_iSelectedDog == 8) {
			Watch_AVideo.SetActive (true);
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V8");
		}
	}


	/// <summary>
	/// Adds 0.35 to the centered dog's saved progress and unlocks it once the total reaches 1.
	/// Example: 0.35, then 0.70, then 1.05, so the third call unlocks the dog and hides the panel.
	/// Dogs 1 and 2 and numbers above 8 are ignored.
	/// </summary>
	public void Watch_a_VideoTounlockDino()
	{
		print ("Its Woring");
		if (_iSelectedDog == 3) {
			PlayerPrefs.SetFloat ("V3", (PlayerPrefs.GetFloat ("V3") + 0.35f));
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V3");
			if (PlayerPrefs.GetFloat ("V3") >= 1) {
				Watch_AVideo.SetActive (false);
				unlockalldogsspecficresult (3);
			}
		}

		else if (_iSelectedDog == 4) {
			PlayerPrefs.SetFloat ("V4", (PlayerPrefs.GetFloat ("V4") + 0.35f));
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V4");
			if (PlayerPrefs.GetFloat ("V4") >= 1) {
				Watch_AVideo.SetActive (false);
				unlockalldogsspecficresult (4);
			}
		}

		else if (_iSelectedDog == 5) {
			PlayerPrefs.SetFloat ("V5", (PlayerPrefs.GetFloat ("V5") + 0.35f));
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V5");
			if (PlayerPrefs.GetFloat ("V5") >= 1) {
				Watch_AVideo.SetActive (false);
				unlockalldogsspecficresult (5);
			}
		}

		else if (_iSelectedDog == 6) {
			PlayerPrefs.SetFloat ("V6", (PlayerPrefs.GetFloat ("V6") + 0.35f));
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V6");
			if (PlayerPrefs.GetFloat ("V6") >= 1) {
				Watch_AVideo.SetActive (false);
				unlockalldogsspecficresult (6);
			}
		}

		else if (_iSelectedDog == 7) {
			PlayerPrefs.SetFloat ("V7", (PlayerPrefs.GetFloat ("V7") + 0.35f));
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V7");
			if (PlayerPrefs.GetFloat ("V7") >= 1) {
				Watch_AVideo.SetActive (false);
				unlockalldogsspecficresult (7);
			}
		}

		else if (_iSelectedDog == 8) {
			PlayerPrefs.SetFloat ("V8", (PlayerPrefs.GetFloat ("V8") + 0.35f));
			Watch_AVideo.transform.GetChild(0).GetComponent<Image> ().fillAmount = PlayerPrefs.GetFloat ("V8");
			if (PlayerPrefs.GetFloat ("V8") >= 1) {
				Watch_AVideo.SetActive (false);
				unlockalldogsspecficresult(8);
			}
		}
	}

	//Called when the dog menu next button is clicked.
	void OnNextDogClick() {
		if (_iSelectedDog >= StaticVariables._iTotalDog)
			return;

		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;

		// Touch stays off until the incoming tween's oncomplete calls OnDisablePrevDog, which
		// calls EnableTouch.
		_iSelectedDog++;
		isTouchEnabled = false;
		_Dogs [_iSelectedDog-1].SetActive (true);


			// After the increment the new dog (index _iSelectedDog - 1) walks in along
			// "RightToCenter" over 2.65 s, while the old one (index _iSelectedDog - 2) runs off
			// along "CenterToLeft" in about 1.77 s; only the incoming tween has the completion
			// callback.
			iTween.MoveTo (_Dogs [_iSelectedDog-1], iTween.Hash ("path", iTweenPath.GetPath ("RightToCenter"), "time",_fDogMovementSpeed/2, "orienttopath", true,
			               "easetype", iTween.EaseType.linear, "oncomplete", "OnDisablePrevDog", "oncompletetarget", this.gameObject));
			iTween.MoveTo (_Dogs [_iSelectedDog-2], iTween.Hash ("path", iTweenPath.GetPath ("CenterToLeft"), "time",_fDogMovementSpeed/3, "orienttopath", true,
			               "easetype", iTween.EaseType.linear));
			// Fires at the same 2.65 s mark as the incoming tween ends, to refresh stats, commit
			// the dog if owned and switch it to idle 0.2 s later.
			Invoke ("RotateBackToNormal", _fDogMovementSpeed * 0.5f);
			_Dogs [_iSelectedDog-2].GetComponent<Animator> ().SetTrigger ("Run");
			_Dogs [_iSelectedDog-1].GetComponent<Animator> ().SetTrigger ("Walk");

	}

	//disables the dogs after the movement.
	public void OnDisablePrevDog() {
		// Completion callback for both directions: it hides the neighbours on either side of the
		// centered dog (indices _iSelectedDog - 2 and _iSelectedDog) and removes leftover iTween
		// components so they stop moving them. Example: with dog 3 centered, indices 1 and 3 are
		// hidden.
		EnableTouch ();
		SoundManager.Instance.DogSound ();
		if (_iSelectedDog - 2 >= 0) {
			if (_Dogs [_iSelectedDog - 2].GetComponent<iTween> ())
				Destroy (_Dogs [_iSelectedDog - 2].GetComponent<iTween> ());
			_Dogs [_iSelectedDog - 2].SetActive (false);
		}

		// After Next from the last dog there is no index _iSelectedDog, so the bound is _Dogs.Length.
		if (_iSelectedDog < _Dogs.Length) {
			if (_Dogs [_iSelectedDog].GetComponent<iTween> ())
				Destroy (_Dogs [_iSelectedDog].GetComponent<iTween> ());
			_Dogs [_iSelectedDog].SetActive (false);
		}
	}	
	public void OnDisableNextDog() {
		// Re-enables touch, then hides the dog two slots past the center (index _iSelectedDog + 1)
		// and drops its iTween.
		EnableTouch ();

		if (_iSelectedDog + 1 < 0)
			return;

		if (_Dogs [_iSelectedDog + 1].GetComponent<iTween> ())
			Destroy (_Dogs [_iSelectedDog + 1].GetComponent<iTween> ());

		_Dogs [_iSelectedDog + 1].SetActive (false);
	}


	/// <summary>
	/// Commits the centered dog as the player's current dog only if its character in the unlock
	/// string is '1'; a locked dog leaves StaticVariables._iCurrentDog unchanged.
	/// </summary>
	public void SetCurrentDogValuesAfterAnimation() {
		string str = PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails);
		str = str.Substring(_iSelectedDog - 1, 1);

		if (int.Parse(str) == 1) {
			StaticVariables._iCurrentDog = _iSelectedDog;
		}

	}

	void OnPrevDogClick() {
		if (_iSelectedDog <= 1)
			return;

		_iSelectedDog--;

		isTouchEnabled = false;
		_Dogs [_iSelectedDog-1].SetActive (true);
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;

			// Mirror of OnNextDogClick on reversed paths: after the decrement the old dog (index
			// _iSelectedDog) runs back along reversed "RightToCenter" in about 1.77 s, and the new
			// one (index _iSelectedDog - 1) walks in along reversed "CenterToLeft" in 2.65 s,
			// carrying the oncomplete.
			iTween.MoveTo (_Dogs [_iSelectedDog], iTween.Hash ("path", iTweenPath.GetPathReversed ("RightToCenter"), "time",_fDogMovementSpeed/3, "orienttopath", true,
			               "easetype", iTween.EaseType.linear));
			iTween.MoveTo (_Dogs [_iSelectedDog-1], iTween.Hash ("path", iTweenPath.GetPathReversed ("CenterToLeft"), "time",_fDogMovementSpeed/2, "orienttopath", true,
			               "easetype", iTween.EaseType.linear, "oncomplete", "OnDisablePrevDog", "oncompletetarget", this.gameObject));
			Invoke ("RotateBackToNormal", _fDogMovementSpeed * 0.5f);
			_Dogs [_iSelectedDog].GetComponent<Animator> ().SetTrigger ("Run");
			_Dogs [_iSelectedDog-1].GetComponent<Animator> ().SetTrigger ("Walk");
	
	}
	/// <summary>
	/// Runs 2.65 s after a dog move starts. Stats animate to the new dog, and on the Dog tab the
	/// dog becomes current if it is owned.
	/// </summary>
	public void RotateBackToNormal() {
		SetDogProperties ();

		if(mDogSelectionState == e_DogSelectionState.Dog)
			SetCurrentDogValuesAfterAnimation ();
		Invoke ("changeToIdle", 0.2f);
	}

	void changeToIdle() {
		// Sets the idle trigger on whichever dog is centered 0.2 s after RotateBackToNormal.
		_Dogs [_iSelectedDog - 1].GetComponent<Animator> ().SetTrigger ("Idle");
	}

	void EnableTouch() {
		// Called when a dog move completes; rechecks Play or Buy and the arrows for the newly
		// centered dog.
		isTouchEnabled = true;
		CheckForDogPurchasedOrNot ();
		CheckForDogNextAndPrevVisibility ();
	}

	//when swiping to the next and prev dog, the next and prve arrow button.s
	void CheckForDogNextAndPrevVisibility() {

		// Prev is hidden on dog 1 and Next on the last dog (StaticVariables._iTotalDog), with both
		// shown in between. With a single dog the first branch wins, so Next still shows.
		if (_iSelectedDog <= 1) {
			btn_NextDog.GetComponent<Image> ().enabled = true;
			btn_PrevDog.GetComponent<Image> ().enabled = false;
		} else if (_iSelectedDog >= StaticVariables._iTotalDog) {
			btn_NextDog.GetComponent<Image> ().enabled = false;
			btn_PrevDog.GetComponent<Image> ().enabled = true;
		} else {
			btn_NextDog.GetComponent<Image> ().enabled = true;
			btn_PrevDog.GetComponent<Image> ().enabled = true;
		}

		UpgradeDogVisibility ();
	}

	/// <summary>
	/// Shows the upgrade prompt only at the listed levels and only while the saved current dog is
	/// below the matching number. Example: at level 18 with current dog 2, 2 &lt; 3 so the prompt
	/// shows; with dog 3 it stays hidden.
	/// </summary>
	void UpgradeDogVisibility() {
		g_UpgradeDog.SetActive (false);
		if (StaticVariables._iCurrentLevel == 11 && StaticVariables._iCurrentDog < 2) {
			g_UpgradeDog.SetActive (true);
		} else if (StaticVariables._iCurrentLevel == 18 && StaticVariables._iCurrentDog < 3) {
			g_UpgradeDog.SetActive (true);
		} else if (StaticVariables._iCurrentLevel == 28 && StaticVariables._iCurrentDog < 4) {
			g_UpgradeDog.SetActive (true);
		} else if (StaticVariables._iCurrentLevel == 38 && StaticVariables._iCurrentDog < 5) {
			g_UpgradeDog.SetActive (true);
		} else if (StaticVariables._iCurrentLevel == 51 && StaticVariables._iCurrentDog < 6) {
			g_UpgradeDog.SetActive (true);
		} else if (StaticVariables._iCurrentLevel == 59 && StaticVariables._iCurrentDog < 7) {
			g_UpgradeDog.SetActive (true);
		}
	
	}

	//CHECK IF THE DOG IN THE CENTER IS PURCAHSED OR NOT.
	public void CheckForDogPurchasedOrNot() {
		// Reads the character for the centered dog. Owned: Play shows while Buy, the connect
		// button and the video panel hide. Not owned: Buy shows the dog's coin cost on its first
		// child's Text, the video panel is updated, and dog 2 swaps Buy for the connect button.
		string str = PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails);
		print (str);
		if (str.Substring (_iSelectedDog - 1, 1) == "1") {
			btn_Play.SetActive (true);
			btn_Buy.SetActive (false);
			btn_FBConnect.SetActive (false);

			Watch_AVideo.SetActive(false);
		} else {
			btn_Play.SetActive (false);
			btn_Buy.SetActive (true);
			btn_FBConnect.SetActive (false);

			int cost = getCoinReqForDog();
			btn_Buy.transform.GetChild (0).GetComponent<Text> ().text = "" + cost;

			check_BalanceVideo ();



			if (_iSelectedDog == 2) {
				btn_Buy.SetActive (false);
				btn_FBConnect.SetActive (true);
			}
		}
	}

	public void unlockalldogsresult() {
		// Rewrites the unlock string as the same number of '1' characters, keeping its length.
		// Example: "10100000" becomes "11111111".
		string str = PlayerPrefs.GetString(StaticVariables._sUnlockedDogDetails);

		char[] chars = str.ToCharArray ();
		str = "";
		for (int i = 0; i < chars.Length; i++) {
			str = str + "1";
		}
		PlayerPrefs.SetString (StaticVariables._sUnlockedDogDetails, str);

		Instance.CheckForDogPurchasedOrNot ();
	}
	public void unlockalldogsspecficresult(int dogno) {
		// Sets character dogno - 1 to '1'; dogno is a 1-based dog number, so 3 changes the third
		// character, and the string must be at least dogno long.
		string str = PlayerPrefs.GetString(StaticVariables._sUnlockedDogDetails);
		char[] chars = str.ToCharArray ();

		chars [dogno - 1] = '1';

		str = "";
		for (int i = 0; i < chars.Length; i++) {
			str = str + "" + chars[i];
		}

		PlayerPrefs.SetString (StaticVariables._sUnlockedDogDetails, str);
		Instance.CheckForDogPurchasedOrNot ();
	}

	//called when the user clicks the purchase button for dogs.
	void OnPurchaseDogFBConnect() {
		// Only restores the menu state after 0.25 s.
		Invoke ("EnableDogSelectionStateAfterDelay", 0.25f);
	}

	void EnableDogSelectionStateAfterDelay(){
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
	}

	//called after successfull in app purchase of fb connect dog
	public void OnFBConnectInAppSuccess() {
		// Marks the centered dog owned, restores the menu state, then refreshes the buttons and
		// commits the dog as current; CheckForDogPurchasedOrNot must run after the save so it
		// reads the new character.
		string str = PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails);

		char[] chars = str.ToCharArray ();
		chars[_iSelectedDog - 1] = '1';

		str = "";
		for (int i = 0; i < chars.Length; i++) {
			str = str + "" + chars[i];
		}
		PlayerPrefs.SetString (StaticVariables._sUnlockedDogDetails, str);

		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;

		print ("fb....." + PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails));

		CheckForDogPurchasedOrNot ();
		SetCurrentDogValuesAfterAnimation ();
	}

	//called when the user clicks the purchase button for dogs.
	void OnPurchaseDog() {


		// If the cost exceeds the coin total the store opens through LevelSelectionManager and
		// nothing is spent; an equal amount passes and leaves 0 coins.
		int cost = getCoinReqForDog ();

		if (cost > PlayerPrefs.GetInt (StaticVariables._sTotalCoins)) {
			StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
			LevelSelectionManager.Instance.OnButtonClick ("Store");
			return;
		}


		//REMOVE COINS
		int selCoin = PlayerPrefs.GetInt (StaticVariables._sTotalCoins) - cost;
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, selCoin);
		UpdateCoinValues ();

		// Coins are saved before the unlock flag; after both, the buttons refresh, the dog becomes
		// current and achievements are rechecked.
		string str = PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails);

		char[] chars = str.ToCharArray ();
		chars[_iSelectedDog - 1] = '1';
		str = "";
		for (int i = 0; i < chars.Length; i++) {
			str = str + "" + chars[i];
		}

		PlayerPrefs.SetString (StaticVariables._sUnlockedDogDetails, str);

		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;

		CheckForDogPurchasedOrNot ();
		SetCurrentDogValuesAfterAnimation ();
		AchievementsHandler.myScript.CheckForUnlockAllDogs ();
	}

	//gets the cost required to unlock the each dog.
	int getCoinReqForDog() {
		// Maps dog numbers 1 to 8 to their StaticVariables costs; any other number yields 0.
		int cost = 0;

		switch (_iSelectedDog) {
		case 1: cost = StaticVariables._iDog1Cost;
			break;
		case 2: cost = StaticVariables._iDog2Cost;
			break;
		case 3:
			cost = StaticVariables._iDog3Cost;
			break;
		case 4:
			cost = StaticVariables._iDog4Cost;
			break;
		case 5:
			cost = StaticVariables._iDog5Cost;
			break;
		case 6:
			cost = StaticVariables._iDog6Cost;
			break;
		case 7:
			cost = StaticVariables._iDog7Cost;
			break;
		case 8:
			cost = StaticVariables._iDog8Cost;
			break;
		}

		return cost;
	}
	/////////////////////////////////////////////////////////////////////
	///////////////////////  UPGRADES FUNCTIONALITY  ////////////////////
	/////////////////////////////////////////////////////////////////////


	//HAT UPGRADE FUNCTIONALITY
	void OnHatUpgradeClick() {
		// Item button path for hats: updates the hat shown on every dog, then the Play or Buy
		// state.
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		SetSelectedHat ();
		CheckForHatBuyButton ();
	}

	void OnNextHatClick() {
		// Steps the hat up to at most 5; OnPrevHatClick steps down to 0, meaning no hat.
		if (currentHat >= 5)
			return;
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		currentHat++;

		SetSelectedHat ();
		CheckForHatNextPrevButton ();
		CheckForHatBuyButton ();
	}

	void SetSelectedHat() {
		// Turns off all five hats on every dog, then turns on hat currentHat - 1 on each, so the
		// choice holds while paging dogs. With currentHat 0 all stay off.
		for (int i = 0; i < _Dogs.Length; i++) {
			for (int j = 0; j < 5; j++) {
				_Dogs [i].GetComponent<MenuAnimationController> ()._Hats [j].SetActive (false);
			}

			if (currentHat > 0)
				_Dogs [i].GetComponent<MenuAnimationController> ()._Hats [currentHat - 1].SetActive (true);
		}
	}

	void OnPrevHatClick() {
		if (currentHat <= 0)
			return;
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		currentHat--;
		SetSelectedHat ();
		CheckForHatNextPrevButton ();
		CheckForHatBuyButton ();
	}

	void CheckForHatNextPrevButton() {
		// Prev is hidden at 0 and Next at 5, the same pattern as the dog arrows but over the hat
		// range.
		if (currentHat < 1) {
			btn_PrevDog.GetComponent<Image> ().enabled = false;
			btn_NextDog.GetComponent<Image> ().enabled = true;
		} else if (currentHat >= 5) {
			btn_PrevDog.GetComponent<Image> ().enabled = true;
			btn_NextDog.GetComponent<Image> ().enabled = false;
		} else {
			btn_PrevDog.GetComponent<Image> ().enabled = true;
			btn_NextDog.GetComponent<Image> ().enabled = true;
		}

	}

	void CheckForHatBuyButton() {
		// Hat 0 is always allowed and saved as current. Otherwise character currentHat - 1 of the
		// cap string decides: with "10100" and hat 3 it reads "1", so Play shows and 3 is saved;
		// with hat 2 it reads "0", so Buy shows the price and the saved hat stays unchanged.
		if (currentHat == 0) {
			StaticVariables._iCurrentDogHat = currentHat;
			btn_Play.SetActive (true);
			btn_Buy.SetActive (false);
		

			return;
		}
		string str = PlayerPrefs.GetString (StaticVariables._sDogCapUnlock);
		str = str.Substring(currentHat - 1, 1);

		if (int.Parse(str) == 1) {
			btn_Play.SetActive (true);
			btn_Buy.SetActive (false);

			StaticVariables._iCurrentDogHat = currentHat;

		} else {
			btn_Play.SetActive (false);
			btn_Buy.SetActive (true);

			int cost = getCoinReqForHat();
			btn_Buy.transform.GetChild (0).GetComponent<Text> ().text = "" + cost;
		}

	}

	void OnPurchaseHat() {
		// Same flow as OnPurchaseDog on the cap string; CheckForHatBuyButton afterwards shows Play
		// and saves the hat as current.
		int cost = getCoinReqForHat ();
		if (cost > PlayerPrefs.GetInt (StaticVariables._sTotalCoins)) {
			StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
			LevelSelectionManager.Instance.OnButtonClick("Store");
			return;
		}

		//REMOVE COINS
		int selCoin = PlayerPrefs.GetInt (StaticVariables._sTotalCoins) - cost;
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, selCoin);
		UpdateCoinValues ();

		string str = PlayerPrefs.GetString (StaticVariables._sDogCapUnlock);

		char[] chars = str.ToCharArray ();
		chars[currentHat - 1] = '1';
		str = "";
		for (int i = 0; i < chars.Length; i++) {
			str = str + "" + chars[i];
		}

		PlayerPrefs.SetString (StaticVariables._sDogCapUnlock, str);

		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;

		CheckForHatBuyButton ();
	}

	int getCoinReqForHat() {
		// Hats 1 to 5 have costs; 0 or any other value costs 0.
		int cost = 0;

		switch (currentHat) {
		case 1: cost = StaticVariables._iHat1Cost;
			break;
		case 2: cost = StaticVariables._iHat2Cost;
			break;
		case 3:
			cost = StaticVariables._iHat3Cost;
			break;
		case 4:
			cost = StaticVariables._iHat4Cost;
			break;
		case 5:
			cost = StaticVariables._iHat5Cost;
			break;
		}

		return cost;
	}

	//GLASS UPGRADE FUNCTIONALITY
	void OnGlassUpgradeClick() {
		// Glass follows the hat pattern, using the _Glass children,
		// StaticVariables._sDogGlassUnlock and _iCurrentDogGlass.
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		SetSelectedGlass ();
		CheckForGlassBuyButton ();
	}

	void OnNextGlassClick() {
		if (currentGlass >= 5)
			return;
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		currentGlass++;
		SetSelectedGlass ();
		CheckForGlassNextPrevButton ();
		CheckForGlassBuyButton ();
	}

	void SetSelectedGlass() {
		for (int i = 0; i < _Dogs.Length; i++) {
			for (int j = 0; j < 5; j++) {
				_Dogs [i].GetComponent<MenuAnimationController> ()._Glass [j].SetActive (false);
			}

			if (currentGlass > 0)
				_Dogs [i].GetComponent<MenuAnimationController> ()._Glass [currentGlass - 1].SetActive (true);
		}
	}

	void OnPrevGlassClick() {
		if (currentGlass <= 0)
			return;
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		currentGlass--;
		SetSelectedGlass ();
		CheckForGlassNextPrevButton ();
		CheckForGlassBuyButton ();
	}

	void CheckForGlassNextPrevButton() {
		if (currentGlass < 1) {
			btn_PrevDog.GetComponent<Image> ().enabled = false;
			btn_NextDog.GetComponent<Image> ().enabled = true;
		} else if (currentGlass >= 5) {
			btn_PrevDog.GetComponent<Image> ().enabled = true;
			btn_NextDog.GetComponent<Image> ().enabled = false;
		} else {
			btn_PrevDog.GetComponent<Image> ().enabled = true;
			btn_NextDog.GetComponent<Image> ().enabled = true;
		}

	}

	void CheckForGlassBuyButton() {
		// Item 0 means no glass and skips the unlock string; otherwise int.Parse throws if the
		// character read is not a digit.
		if (currentGlass == 0) {
			StaticVariables._iCurrentDogGlass = currentGlass;
			btn_Play.SetActive (true);
			btn_Buy.SetActive (false);

			return;
		}
		string str = PlayerPrefs.GetString (StaticVariables._sDogGlassUnlock);
		str = str.Substring(currentGlass - 1, 1);

		if (int.Parse(str) == 1) {
			btn_Play.SetActive (true);
			btn_Buy.SetActive (false);

			StaticVariables._iCurrentDogGlass = currentGlass;

		} else {
			btn_Play.SetActive (false);
			btn_Buy.SetActive (true);

			int cost = getCoinReqForGlass();
			btn_Buy.transform.GetChild (0).GetComponent<Text> ().text = "" + cost;
		}
	}

	void OnPurchaseGlass() {
		int cost = getCoinReqForGlass ();
		if (cost > PlayerPrefs.GetInt (StaticVariables._sTotalCoins)) {
			StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
			LevelSelectionManager.Instance.OnButtonClick("Store");
			return;
		}

		//REMOVE COINS
		int selCoin = PlayerPrefs.GetInt (StaticVariables._sTotalCoins) - cost;
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, selCoin);
		UpdateCoinValues ();

		string str = PlayerPrefs.GetString (StaticVariables._sDogGlassUnlock);

		char[] chars = str.ToCharArray ();
		chars[currentGlass - 1] = '1';
		str = "";
		for (int i = 0; i < chars.Length; i++) {
			str = str + "" + chars[i];
		}

		PlayerPrefs.SetString (StaticVariables._sDogGlassUnlock, str);

		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;

		CheckForGlassBuyButton ();
	}

	int getCoinReqForGlass() {
		int cost = 0;

		switch (currentGlass) {
		case 1: cost = StaticVariables._iGlass1Cost;
			break;
		case 2: cost = StaticVariables._iGlass2Cost;
			break;
		case 3:
			cost = StaticVariables._iGlass3Cost;
			break;
		case 4:
			cost = StaticVariables._iGlass4Cost;
			break;
		case 5:
			cost = StaticVariables._iGlass5Cost;
			break;
		}

		return cost;
	}

	//Tie UPGRADE FUNCTIONALITY
	void OnTieUpgradeClick() {
		// Tie follows the hat pattern, using the _Ties children, StaticVariables._sDogTieUnlock
		// and _iCurrentDogTie.
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		SetSelectedTie ();
		CheckForTieBuyButton ();
	}

	void OnNextTieClick() {
		if (currentTie >= 5)
			return;
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		currentTie++;
		SetSelectedTie ();
		CheckForTieNextPrevButton ();
		CheckForTieBuyButton ();
	}

	void SetSelectedTie() {
		for (int i = 0; i < _Dogs.Length; i++) {
			for (int j = 0; j < 5; j++) {
				_Dogs [i].GetComponent<MenuAnimationController> ()._Ties [j].SetActive (false);
			}

			if (currentTie > 0)
				_Dogs [i].GetComponent<MenuAnimationController> ()._Ties [currentTie - 1].SetActive (true);
		}
	}

	void OnPrevTieClick() {
		if (currentTie <= 0)
			return;
		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
		currentTie--;
		SetSelectedTie ();
		CheckForTieNextPrevButton ();
		CheckForTieBuyButton ();
	}

	void CheckForTieNextPrevButton() {
		if (currentTie < 1) {
			btn_PrevDog.GetComponent<Image> ().enabled = false;
			btn_NextDog.GetComponent<Image> ().enabled = true;
		} else if (currentTie >= 5) {
			btn_PrevDog.GetComponent<Image> ().enabled = true;
			btn_NextDog.GetComponent<Image> ().enabled = false;
		} else {
			btn_PrevDog.GetComponent<Image> ().enabled = true;
			btn_NextDog.GetComponent<Image> ().enabled = true;
		}

	}

	void CheckForTieBuyButton() {
		if (currentTie == 0) {
			StaticVariables._iCurrentDogTie = currentTie;
			btn_Play.SetActive (true);
			btn_Buy.SetActive (false);

			return;
		}
		string str = PlayerPrefs.GetString (StaticVariables._sDogTieUnlock);
		// The tie string must hold at least currentTie characters, or Substring throws.
		str = str.Substring(currentTie - 1, 1);

		if (int.Parse(str) == 1) {
			btn_Play.SetActive (true);
			btn_Buy.SetActive (false);

			StaticVariables._iCurrentDogTie = currentTie;

		} else {
			btn_Play.SetActive (false);
			btn_Buy.SetActive (true);

			int cost = getCoinReqForTie();
			btn_Buy.transform.GetChild (0).GetComponent<Text> ().text = "" + cost;
		}
	}

	void OnPurchaseTie() {
		int cost = getCoinReqForTie ();
		if (cost > PlayerPrefs.GetInt (StaticVariables._sTotalCoins)) {
			StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
			LevelSelectionManager.Instance.OnButtonClick("Store");
			return;
		}

		//REMOVE COINS
		int selCoin = PlayerPrefs.GetInt (StaticVariables._sTotalCoins) - cost;
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, selCoin);
		UpdateCoinValues ();

		string str = PlayerPrefs.GetString (StaticVariables._sDogTieUnlock);

		char[] chars = str.ToCharArray ();
		chars[currentTie - 1] = '1';
		str = "";
		for (int i = 0; i < chars.Length; i++) {
			str = str + "" + chars[i];
		}

		PlayerPrefs.SetString (StaticVariables._sDogTieUnlock, str);

		StaticVariables.mMenuState = e_MENUSTATE.DogSelection;

		CheckForTieBuyButton ();
	}

	int getCoinReqForTie() {
		int cost = 0;

		switch (currentTie) {
		case 1: cost = StaticVariables._iTie1Cost;
			break;
		case 2: cost = StaticVariables._iTie2Cost;
			break;
		case 3:
			cost = StaticVariables._iTie3Cost;
			break;
		case 4:
			cost = StaticVariables._iTie4Cost;
			break;
		case 5:
			cost = StaticVariables._iTie5Cost;
			break;
		}

		return cost;
	}

	void SetNextAndPrevButtonDisableInUpgrades(bool isEnable){
		// Toggles the arrow GameObjects themselves, unlike the item arrow checks, which only
		// toggle their Image.
		btn_NextDog.SetActive (isEnable);
		btn_PrevDog.SetActive (isEnable);
	}

	void SetDogProperties(){
		// Starts three 0.5 s linear tweens from each bar's current fill to the dog's value; iTween
		// calls the named onupdate methods on every step, so those names must match the three
		// setters below.
		_DogName.text = _DogNamesString [_iSelectedDog - 1];
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", _AttackProperty.fillAmount, "to", _DogAttackValues [_iSelectedDog - 1] , "time", 0.5f,
			"easetype", iTween.EaseType.linear,"onupdate","attackPropertyValueSet","onupdatetarget",this.gameObject));
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", _SpeedProperty.fillAmount, "to", _DogSpeedValues [_iSelectedDog - 1] , "time", 0.5f,
			"easetype", iTween.EaseType.linear,"onupdate","SpeedPropertyValueSet","onupdatetarget",this.gameObject));
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", _JumpProperty.fillAmount, "to", _DogJumpValues [_iSelectedDog - 1] , "time", 0.5f,
			"easetype", iTween.EaseType.linear,"onupdate","jumpPropertyValueSet","onupdatetarget",this.gameObject));
	}
	public void attackPropertyValueSet(float Val){
		_AttackProperty.fillAmount = Val;
	}
	public void SpeedPropertyValueSet(float Val){
		_SpeedProperty.fillAmount = Val;
	}
	public void jumpPropertyValueSet(float Val){
		_JumpProperty.fillAmount = Val;
	}

	//called when the play dog is clicked.
	void OnPlayClick() {
		// Stores the scene for the current level and loads the loading scene; the menu state stays
		// None, since the menu is being left.
		StaticVariables._sSceneToLoad = LevelSelectionManager.Instance.GetLevelScene (StaticVariables._iCurrentLevel);
		SceneManager.LoadScene ("LoadingScene");
	}

}
