/*
 * Drives the main menu scene: on start it seeds default saved progress, shows the menu page, and
 * schedules the daily bonus and sign-in checks. Every UI button sends its name to OnButtonClick,
 * which acts only for the page named by the shared StaticVariables.mMenuState. Each accepted click
 * first sets the state to None so further clicks are ignored, then runs the real action through
 * Invoke after the click animation delay. Page switches close one popup and open the next through
 * MenuPopUpEffects coroutines, which receive the state of the page being opened. External actions
 * save mPrevState and restore it after the delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;

public class MenuPageHandler : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, restored in OnEnable if empty and cleared in OnDisable, so other scripts see
    /// null while this handler is disabled.
    /// </summary>
    public static MenuPageHandler Instance;

    public GameObject _DailyBonus;


    /// <summary>
    /// Holds the state saved before an external action (more games, leaderboard, achievements,
    /// sign-in, promo), which the matching ...Click method writes back once the click delay passes.
    /// </summary>
    e_MENUSTATE mPrevState;


    [Header("Menu Page :")]
    public GameObject _gMenuPage;

    public GameObject _gMenuPageHover;
    public GameObject _gMenuPageDogCamera;
    public GameObject _SignInBtn;

    [Header("Settings : ")]
    public GameObject _gSettings;

    [Header("Store : ")]
    public GameObject _gStore;

    [Header("Exit : ")]
    public GameObject _gExitGame;

    void Awake()
    {
        Instance = this;
        // Runs in Awake, before Start, so the PlayerPrefs defaults are written before this class's
        // own Start and before any page that later reads those keys is opened.
        SetDataOnStart();
    }

    void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void OnDisable()
    {
        if (Instance)
        {
            Instance = null;
        }
        
    }

	// Use this for initialization
	void Start () 
    {
        // Starting in None means no button acts yet; ShowMenuPage sets None again 0.1s later.
        StaticVariables.mMenuState = e_MENUSTATE.None;
        StaticVariables.mCurrentScene = e_SCENE_STATE.Menu;
        Invoke("ShowMenuPage", 0.1f);
        SoundManager.Instance.SetBGSounds(1, false);

        // Both checks wait one second, after the menu entry has begun; if the daily bonus popup
        // opens, it takes over the state.
        Invoke("CheckForDailyBonus", 1f);
        Invoke("CheckSignin", 1f);

        // Each AdsManager call is null-guarded, so without a manager in the scene the ads and
        // authentication requests are simply skipped.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.RequestToShowAds(ADS_STATE.MENU_PAGE, 0f);
        }

        if (AdsManager.Instance)
        {
            AdsManager.Instance.RequestToAuthenticatePlayer();
        }

        // Writes the string "false" only when the key is absent, so a value saved earlier is never
        // overwritten.
        if (!PlayerPrefs.HasKey(GameEnums.Rateme)) PlayerPrefs.SetString(GameEnums.Rateme, "false");
        if (!PlayerPrefs.HasKey(GameEnums.Shareme)) PlayerPrefs.SetString(GameEnums.Shareme, "false");
	}

    void CheckForDailyBonus()
    {
        // Opens only when a bonus is available and the claimed flag is 0; GetInt returns 0 for a
        // missing key, so a flag that was never saved counts as unclaimed.
        if (DailyBonusScript.isDailyBonusAvailable && PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 0)
        {
            // None blocks the menu's buttons while the popup opens; its entry animation sets
            // DailyBonus.
            StaticVariables.mMenuState = e_MENUSTATE.None;
            _DailyBonus.SetActive(true);
            StartCoroutine(_DailyBonus.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENUSTATE.DailyBonus));
        }
    }
    /// <summary>
    /// Hands the buttons back to the menu once the daily bonus popup is done.
    /// </summary>
    public void onDailyBonusClaim()
    {
        StaticVariables.mMenuState = e_MENUSTATE.Menu;
    }

    public void OnButtonClick(string _btnName)
    {
        // The state selects which set of button names is honoured; a name that does not match the
        // current state, or any click while the state is None, falls through and does nothing.
        switch (StaticVariables.mMenuState)
        {
            case e_MENUSTATE.Menu: {
                    if (_btnName == "Play")
                    {
                        // Setting None before the delayed call blocks double clicks; Play never
                        // restores the state because the scene is replaced.
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("OnPlayClick", StaticVariables._fButtonClickAnimationTime);
                    }
                    else if (_btnName == "Settings")
                    {
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        // The menu closes after one click delay and the settings popup opens at
                        // 3.5 times that delay; with a delay of 0.2s, the close runs at 0.2s and
                        // settings opens at 0.7s.
                        Invoke("CloseMenuPage", StaticVariables._fButtonClickAnimationTime);
                        Invoke("ShowSettingsPage", StaticVariables._fButtonClickAnimationTime*3.5f);
                    }
                    else if (_btnName == "Store")
                    {
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("CloseMenuPage", StaticVariables._fButtonClickAnimationTime);
                        Invoke("ShowStorePage", StaticVariables._fButtonClickAnimationTime * 3.5f);
                    }
                    else if (_btnName == "MoreGames")
                    {
                        // The saved state here is Menu, so the matching ...Click method reopens
                        // the menu buttons after the delay while AdsManager handles the request.
                        mPrevState = StaticVariables.mMenuState;
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("MoregamesClick", StaticVariables._fButtonClickAnimationTime);

                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToMoreGames();
                        }
                    }
                    else if (_btnName == "LeaderBoard")
                    {
                        mPrevState = StaticVariables.mMenuState;
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("LeaderBoardClick", StaticVariables._fButtonClickAnimationTime);

                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToShowLeaderBoard();
                        }
                    }
                    else if (_btnName == "Achievements")
                    {
                        mPrevState = StaticVariables.mMenuState;
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("AchievementsClick", StaticVariables._fButtonClickAnimationTime);
                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToShowAchievements();
                        }
                    }
                    else if (_btnName == "SignIn")
                    {
                        mPrevState = StaticVariables.mMenuState;
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("SigninClick", StaticVariables._fButtonClickAnimationTime);
                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToSignInOut();
                        }
                    }
                    else if (_btnName == StaticVariables._backButtonString)
                    {
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        ShowExitPage();
                    }
                } break;

            case e_MENUSTATE.Settings: {
                    if (_btnName == "PROMO")
                    {
                        mPrevState = StaticVariables.mMenuState;
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("PromoClick", StaticVariables._fButtonClickAnimationTime);
                    }
                    else if (_btnName == "Home" || _btnName == StaticVariables._backButtonString)
                    {
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("CloseSettingsPage", StaticVariables._fButtonClickAnimationTime);
                        // Returning home closes the popup after one delay and starts the menu at
                        // twice the delay; with 0.2s, the close runs at 0.2s and the menu starts
                        // at 0.4s.
                        Invoke("ShowMenuPage", StaticVariables._fButtonClickAnimationTime * 2);
                    }
                    else if (_btnName == "MoreGames")
                    {
                        mPrevState = StaticVariables.mMenuState;
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("MoregamesClick", StaticVariables._fButtonClickAnimationTime);

                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToMoreGames();
                        }
                    }
                    else if (_btnName == "Sounds")
                    {
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        // OnSoundbuttonClick sets the state back to Settings itself, so the page
                        // stays usable after toggling sound.
                        Invoke("OnSoundbuttonClick", StaticVariables._fButtonClickAnimationTime);
                    }
                } break;

            case e_MENUSTATE.Store: {
                    if (_btnName == "Home" || _btnName == StaticVariables._backButtonString)
                    {
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("CloseStorePage", StaticVariables._fButtonClickAnimationTime);
                        Invoke("ShowMenuPage", StaticVariables._fButtonClickAnimationTime * 2);
                    }
                    else if (_btnName == "MoreGames")
                    {
                        mPrevState = StaticVariables.mMenuState;
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("MoregamesClick", StaticVariables._fButtonClickAnimationTime);
                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToMoreGames();
                        }
                    }
                    else if (_btnName == "AllLevels")
                    {
                        // Purchase requests leave the state unchanged, so store buttons stay
                        // active; they pass 2, 1 and 3 for all levels, all dogs and both.
                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToInApp(2);
                        }
                    }
                    else if (_btnName == "AllDogs")
                    {
                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToInApp(1);
                        }
                    }
                    else if (_btnName == "AllLevelsAndDogs")
                    {
                        if (AdsManager.Instance)
                        {
                            AdsManager.Instance.RequestToInApp(3);
                        }
                    }
                } break;
            
            // While the daily bonus popup owns the state, every button name is ignored until
            // onDailyBonusClaim sets Menu.
            case e_MENUSTATE.DailyBonus: {

                } break;

            case e_MENUSTATE.Exit: {
                    if (_btnName == "Exit")
                    {
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        // OnExitClick quits the application after the click delay.
                        Invoke("OnExitClick", StaticVariables._fButtonClickAnimationTime);
                    }
                    else if (_btnName == "Play" || _btnName == StaticVariables._backButtonString)
                    {
                        // CloseExitPage restores Menu directly, without waiting for a popup
                        // coroutine.
                        StaticVariables.mMenuState = e_MENUSTATE.None;
                        Invoke("CloseExitPage", StaticVariables._fButtonClickAnimationTime);
                    }

                } break;
        }
    }

    #region Moregames,LeaderBoard,Achievements,SignIn,PROMO Methods
    /// <summary>
    /// Each of these methods only restores the saved state; the actual request was already sent to
    /// AdsManager at click time.
    /// </summary>
    void MoregamesClick()
    {
        StaticVariables.mMenuState = mPrevState;
    }

    void LeaderBoardClick()
    {
        StaticVariables.mMenuState = mPrevState;
    }

    void AchievementsClick()
    {
        StaticVariables.mMenuState = mPrevState;
    }

    void SigninClick()
    {
        StaticVariables.mMenuState = mPrevState;
    }
    void PromoClick()
    {
        StaticVariables.mMenuState = mPrevState;
    }
    #endregion

    #region PlayerPrefs Data set Methods
    void SetDataOnStart()
    {
        // Each default is written only when its key is missing, so saved progress survives
        // restarts.
        if (!PlayerPrefs.HasKey(StaticVariables._sUnlockedDogDetails))
        {
            // The store treats all dogs as unlocked only when this string equals "11111111", so
            // the default "10000000" keeps the all-dogs purchase available.
            PlayerPrefs.SetString(StaticVariables._sUnlockedDogDetails, "10000000");
        }

        if (!PlayerPrefs.HasKey(StaticVariables._sUnlockedLevelsDetails))
        {
            // The level count defaults to whatever _iCurrentLevel holds at first launch, stored as
            // an int.
            PlayerPrefs.SetInt(StaticVariables._sUnlockedLevelsDetails,StaticVariables._iCurrentLevel);
        }

        if (!PlayerPrefs.HasKey(StaticVariables._sDogCapUnlock))
        {
            PlayerPrefs.SetString(StaticVariables._sDogCapUnlock, "00000");
        }

        if (!PlayerPrefs.HasKey(StaticVariables._sDogGlassUnlock))
        {
            PlayerPrefs.SetString(StaticVariables._sDogGlassUnlock, "00000");
        }

        if (!PlayerPrefs.HasKey(StaticVariables._sDogTieUnlock))
        {
            PlayerPrefs.SetString(StaticVariables._sDogTieUnlock, "00000");
        }

        if (!PlayerPrefs.HasKey(StaticVariables._sTotalCoins))
        {
            PlayerPrefs.SetInt(StaticVariables._sTotalCoins, 0);
        }
    }

    #endregion

    #region Main Menu Page Methods

    public void ShowMenuPage()
    {
        // None keeps the buttons inert while MenuIn plays; nothing in this method sets Menu, so
        // clicks stay blocked until the state is moved on elsewhere.
        StaticVariables.mMenuState = e_MENUSTATE.None;
        _gMenuPage.SetActive(true);
        _gMenuPageHover.SetActive(true);
        _gMenuPageDogCamera.SetActive(true);
        MenuDogHandler.staticscript_MenuDogHandler.StartMenu();
        MenuUIAnimation.staticscript_menuUIAnim.MenuIn(0.5f);
    }
    /// <summary>
    /// The menu page object itself stays active; only its hover layer and dog camera are turned
    /// off, one second later, giving MenuOut time to run.
    /// </summary>
    void CloseMenuPage()
    {
        MenuUIAnimation.staticscript_menuUIAnim.MenuOut(0f);
        MenuDogHandler.staticscript_MenuDogHandler.IniPosi();
        Invoke("DisableHoverMenu", 1f);
    }
    void DisableHoverMenu()
    {
        _gMenuPageHover.SetActive(false);
        _gMenuPageDogCamera.SetActive(false);
    }

    void OnPlayClick()
    {
        // The target scene name goes into a static field, which outlives this scene when
        // LoadingScene replaces it.
        StaticVariables._sSceneToLoad = "DogSelection";
        SceneManager.LoadScene("LoadingScene");
    }

    public void ChangeToSignOut()
    {
        // Sets the label on the sign-in button's first child to "Sign In".
        _SignInBtn.transform.GetChild(0).GetComponent<Text>().text = "Sign In";        
    }
    public void CheckSignin()
    {
        // The label reflects the Play Games sign-in status at the moment of the call; it runs one
        // second after Start and is public so it can be called again.
        if (PlayGameServices.isSignedIn())
        {
            _SignInBtn.transform.GetChild(0).GetComponent<Text>().text = "Sign Out";
        }
        else
        {
            _SignInBtn.transform.GetChild(0).GetComponent<Text>().text = "Sign In";
        }
    }
    #endregion

    #region Setting Page Methods

    void ShowSettingsPage()
    {
        _gSettings.SetActive(true);
        // The coroutine receives Settings as the state for the opened page.
        StartCoroutine(_gSettings.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENUSTATE.Settings));
    }
    void CloseSettingsPage()
    {
        StartCoroutine(_gSettings.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }

    void OnSoundbuttonClick()
    {
        StaticVariables.mMenuState = e_MENUSTATE.Settings;
        SoundManager.Instance.OnSoundButtonClick();
    }

    #endregion

    #region Store Page Methods
    void ShowStorePage()
    {
        _gStore.SetActive(true);
        StartCoroutine(_gStore.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENUSTATE.Store));
    }

    public void CloseStorePage()
    {
        StartCoroutine(_gStore.GetComponent<MenuPopUpEffects>().OnExitAnimation());
    }
    #endregion

    void ShowExitPage()
    {
        _gExitGame.SetActive(true);
        StartCoroutine(_gExitGame.GetComponent<MenuPopUpEffects>().OnEntryAnimation(e_MENUSTATE.Exit));
    }
    void CloseExitPage()
    {
        StartCoroutine(_gExitGame.GetComponent<MenuPopUpEffects>().OnExitAnimation());
        // Menu is set as soon as the exit animation starts, so the menu buttons respond while it
        // plays.
        StaticVariables.mMenuState = e_MENUSTATE.Menu;
    }

    void OnExitClick()
    {
        // Application.Quit ends a player build; in the editor it has no effect.
        Application.Quit();
    }
}
