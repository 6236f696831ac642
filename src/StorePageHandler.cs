/*
 * Updates store buttons and labels each time the store is enabled: it hides the unlock buttons for
 * content already owned and writes the coin amounts of six shop packs. After a purchase,
 * CheckForButtonEnable rechecks ownership and leaves the store through the back handler of the
 * current scene. Instance is null while the store is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePageHandler : MonoBehaviour 
{
    public static StorePageHandler Instance;

    public Text txt_AllLevelsCost;
    public Text txt_AllCatsCost;
    public Text txt_AllLevelsAndCatsCost;

    public Text txt_AllPack1Cost;
    public Text txt_AllPack2Cost;
    public Text txt_AllPack3Cost;
    public Text txt_AllPack4Cost;
    public Text txt_AllPack5Cost;
    public Text txt_AllPack6Cost;

    public GameObject btn_LvlUnlock;
    public GameObject btn_CatUnlock;
    public GameObject btn_LvlCatUnlock;
    
    public Text _Shop1Count;
    public Text _Shop2Count;
    public Text _Shop3Count;
    public Text _Shop4Count;
    public Text _Shop5Count;
    public Text _Shop6Count;

    void Awake()
    { 
        Instance = this;
    }

    void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        SetCostForButtons();
        SetCoinCount();
    }

    void OnDisable()
    {
        if (Instance)
        {
            Instance = null;
        }
        
    }

    void SetCostForButtons()
    {
        CheckForButtonsNew();
    }

    void CheckForButtonsNew()
    {
        bool _bLvl = false;
        bool _bDog = false;

        // Levels count as fully unlocked once the saved level number reaches _iTotalLevel; GetInt
        // returns 0 if the key is missing.
        if (PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsDetails) >= StaticVariables._iTotalLevel)
        {
            _bLvl = true;
            if (btn_LvlUnlock)
            {
                btn_LvlUnlock.SetActive(false);
            }
        }

        // Dogs count as fully unlocked only when the saved string is exactly "11111111"; any other
        // value, including a missing key, keeps the button.
        if (PlayerPrefs.GetString(StaticVariables._sUnlockedDogDetails) == "11111111")
        {
            _bDog = true;
            if (btn_CatUnlock)
            {
                btn_CatUnlock.SetActive(false);
            }
        }

        // The combined button is hidden only when both single purchases are already complete; each
        // button is null-checked, so a scene can leave any of them unassigned.
        if (_bLvl && _bDog && btn_LvlCatUnlock)
        {
            btn_LvlCatUnlock.SetActive(false);
        }
    }

    public void CheckForButtonEnable()
    {
        CheckForButtonsNew();
        // Other scenes leave the store through their own back button handler; a scene not listed
        // here gets only the button refresh.
        if (StaticVariables.mCurrentScene == e_SCENE_STATE.Menu)
        {
            MenuPageHandler.Instance.CloseStorePage();
            MenuPageHandler.Instance.ShowMenuPage();
        }
        else if (StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection)
        {
            LevelSelectionManager.Instance.OnButtonClick(StaticVariables._backButtonString);
        }
        else if (StaticVariables.mCurrentScene == e_SCENE_STATE.Gameplay)
        {
            UIHandler.Instance.OnButtonClick(StaticVariables._backButtonString);
        }
    }

    void SetCoinCount()
    {
        // Each label is optional; the coin amount is turned into text by concatenation with an
        // empty string.
        if (_Shop1Count)
        {
            _Shop1Count.text = string.Empty + StaticVariables._iShop1Coin;
        }
        if (_Shop2Count)
        {
            _Shop2Count.text = string.Empty + StaticVariables._iShop2Coin;
        }
        if (_Shop3Count)
        {
            _Shop3Count.text = string.Empty + StaticVariables._iShop3Coin;
        }
        if (_Shop4Count)
        {
            _Shop4Count.text = string.Empty + StaticVariables._iShop4Coin;
        }
        if (_Shop5Count)
        {
            _Shop5Count.text = string.Empty + StaticVariables._iShop5Coin;
        }
        if (_Shop6Count)
        {
            _Shop6Count.text = string.Empty + StaticVariables._iShop6Coin;
        }
    }
}
