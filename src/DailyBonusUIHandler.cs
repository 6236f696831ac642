/*
 * Highlights the button for the current streak day, capped at day 5, and shows that day's bonus
 * text. A claim adds the same amount to the total coins after a short delay, marks the bonus
 * claimed and closes the popup.
 */
using System;

using UnityEngine;


using UnityEngine.UI;

public class DailyBonusUIHandler : MonoBehaviour {
	
	/// <summary>
	/// This array is indexed by streak day minus one, so it needs at least five entries.
	/// </summary>
	public Image[] _TodayButton;
    
    public Text _ClaimBonusTimer;
    
    private DateTime _today;
    
    private DateTime _NextClaimDay;
	
	void Start () {

        _today = DateTime.Today;
        
        _NextClaimDay = DateTime.Today.AddHours(24);

        setDataBasedOnSelected();
    }

	// Update is called once per frame
	void Update () {

	}

	public void setDataBasedOnSelected ()
	{
		// The day count is the one-based streak from DailyBonusScript. The value is 0 if the key
		// was never written.
		int _todayOpened = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
		
		if (_todayOpened > 5) { _todayOpened = 5; }
		
		// Every day's image and first child are cleared first, so only one day stays highlighted.
		for(int i=0; i < _TodayButton.Length; i++)
		{
			_TodayButton[i].enabled = false;
			
			_TodayButton[i].transform.GetChild(0).gameObject.SetActive(false);
		}
		
		// This turns the day count into a zero-based index. For example, a count of 3 gives index
		// 2, and a count of 0 stays at 0.
		if (_todayOpened != 0) {
		
            _todayOpened -= 1;
        }

		if (_todayOpened < 0) { _todayOpened = 0; }

        if (DailyBonusScript.isDailyBonusAvailable && PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 0)
        {
            _TodayButton[_todayOpened].enabled = true;

            _TodayButton[_todayOpened].transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            _TodayButton[_todayOpened].enabled = true;

            _TodayButton[_todayOpened].transform.GetChild(0).gameObject.SetActive(true);
        }

        // The text is written only when a Text component is assigned, using Unity's null check.
        if (_ClaimBonusTimer)
        {
            int _bonusAmount = 0;
            
			// The one-based day selects the amount shown: 500, 1000, 1500, 2000, or 4000 for day 5
			// and later.
			switch (_todayOpened+1)
            {
                case 1:
				{
					_bonusAmount+=500;
				}
				break;
				
				case 2:
				{
					_bonusAmount+=1000;
				}
				break;
				
				case 3:
				{
					_bonusAmount+=1500;
				}
				break;
				
				case 4:
				{
					_bonusAmount+=2000;
				}
				break;
				
				case 5:
				{
					_bonusAmount+=4000;
				}
				break;
			}
			
            _ClaimBonusTimer.text = "Congratulations! You got "+_bonusAmount+ " Bones for free today.";
        }
	}


    public void OnClaimClick ()
	{

		StaticVariables.mMenuState = e_MENUSTATE.None;
		
		// The menu state stays None during the 0.65 second delay, until OnCloseClick sets it back
		// to Menu.
		Invoke("CheckDailyBonus", 0.65f);
		
    }
	private void CheckDailyBonus()
	{
	 int _coins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);

        int _todayOpened = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
        
        // This uses the same table as the displayed text. A count of 0 matches no case and adds no
        // coins.
        if (_todayOpened > 5) { _todayOpened = 5; }

        switch (_todayOpened)
        {
            case 1:
			{
				_coins+=500;
			}
			break;
            
			case 2:
			{
				_coins+=1000;
			}
			break;
            
			case 3:
			{
				_coins+=1500;
			}
			break;
            
			case 4:
			{
				_coins+=2000;
			}
			break;
            
			case 5:
			{
				_coins+=4000;
			}
			break;
        }

        PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _coins);

        // Marking the bonus claimed hides it for the rest of today and lets tomorrow's Awake in
        // DailyBonusScript advance the streak.
        PlayerPrefs.SetInt(DailyBonusScript._dailyBonusClaimed, 1);
		
		OnCloseClick();
	}
	public void OnCloseClick()
	{
		// The popup's exit animation runs as a coroutine while the menu is notified and the
		// megadiscount object is shown.
		StartCoroutine(GetComponent<MenuPopUpEffects>().OnExitAnimation());
		
		StaticVariables.mMenuState = e_MENUSTATE.Menu;
		
		MenuPageHandler.Instance.onDailyBonusClaim();
	
		GetComponent<MenuPopUpEffects>().megadiscount.SetActive (true);
	}
}
