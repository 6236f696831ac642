/*
 * Holds the game's shared state in static fields: the current game, menu and scene states that
 * scripts check before acting, plus PlayerPrefs key names, prices, coin packs and per-level
 * switches. Statics outlive scene loads, so a value set in one scene is read in the next. For
 * example, _sSceneToLoad is set before the loading scene opens, and _iCurrentLevel is chosen on
 * level selection.
 */
using UnityEngine;

/// <summary>
/// Shared static state and settings; values live for the whole app, not per scene.
/// </summary>
public class StaticVariables : MonoBehaviour
{
	/// <summary>
	/// BallCurve moves the ball only while this is GamePlay, so any other state freezes the ball
	/// where it is.
	/// </summary>
	public static e_GAME_STATE mGameState;
	public static e_MENUSTATE mMenuState;
	/// <summary>
	/// The store's unlock and Back buttons route by this value to the menu's, level selection's or
	/// gameplay's page handler. LevelSelectionManager and LoadingScene set it in Start.
	/// </summary>
	public static e_SCENE_STATE mCurrentScene;
	public static e_DOG_ANIMATION_TYPE mDogAnimationType;

	/// <summary>
	/// The name the back key passes to the scene handlers' OnButtonClick.
	/// </summary>
	public static string _backButtonString = "Back";

	// PlayerPrefs keys.
	public static string _sUnlockedDogDetails = "UnlockedDogDetails";
	/// <summary>
	/// Saved as an int. A level number can be chosen only if it is at most this value. Buying all
	/// levels sets it to _iTotalLevel.
	/// </summary>
	public static string _sUnlockedLevelsDetails = "UnlockedLevelsDetails";
	public static string _sDogCapUnlock = "DogCapUnlock";
	public static string _sDogGlassUnlock = "DogGlassUnlock";
	public static string _sDogTieUnlock = "DogTieUnlock";
	public static string _sTotalCoins = "TotalCoins";
	public static string _sInstruction = "Instruction";

	/// <summary>
	/// The scene the loading scene opens.
	/// </summary>
	public static string _sSceneToLoad;

	public static float _fButtonClickAnimationTime = 0.2f;
	public static float _fTimerForLevels;

	public static int _iTotalLevel = 60;
	/// <summary>
	/// Buying dogs writes eight 1s under _sUnlockedDogDetails, and only that exact string earns
	/// AllDogsUnlocked.
	/// </summary>
	public static int _iTotalDog = 8;
	public static int _iCurrentLevel = 1;
	public static int _iCurrentDog = 1;
	public static int _iCurrentDogHat;
	public static int _iCurrentDogGlass;
	public static int _iCurrentDogTie;
	public static int _iDogSelectionCount;
	public static int _iInstructionID;

	public static int _iDog1Cost = 0;
	public static int _iDog2Cost = 1000;
	public static int _iDog3Cost = 2000;
	public static int _iDog4Cost = 3000;
	public static int _iDog5Cost = 4000;
	public static int _iDog6Cost = 5000;
	public static int _iDog7Cost = 6000;
	public static int _iDog8Cost = 8000;

	public static int _iHat1Cost = 500;
	public static int _iHat2Cost = 750;
	public static int _iHat3Cost = 1000;
	public static int _iHat4Cost = 1250;
	public static int _iHat5Cost = 1500;

	public static int _iGlass1Cost = 500;
	public static int _iGlass2Cost = 750;
	public static int _iGlass3Cost = 1000;
	public static int _iGlass4Cost = 1250;
	public static int _iGlass5Cost = 1500;

	public static int _iTie1Cost = 500;
	public static int _iTie2Cost = 750;
	public static int _iTie3Cost = 1000;
	public static int _iTie4Cost = 1250;
	public static int _iTie5Cost = 1500;

	// Coins in each store pack.
	public static int _iShop1Coin = 1000;
	public static int _iShop2Coin = 2500;
	public static int _iShop3Coin = 5000;
	public static int _iShop4Coin = 10000;
	public static int _iShop5Coin = 25000;
	public static int _iShop6Coin = 50000;

	public static bool _IsInstructionAvailable;
	/// <summary>
	/// When set, a ball whose path ends anywhere but at the dog fails the level at once.
	/// </summary>
	public static bool _bIsHitAllBallGamePlay;
	public static bool _bIsShowScore;
	public static bool _bIsShowBallCount;
	public static bool _bIsBonusBoneCollectionLevel;
	public static bool _bIsTCKInputControllerHide;
	public static bool _bIsTimerBasedGamePlay;
}
