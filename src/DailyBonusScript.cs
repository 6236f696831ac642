/*
 * Tracks a daily-bonus streak in PlayerPrefs and sets the static isDailyBonusAvailable flag each
 * Awake. Its key strings and flag are read by DailyBonusUIHandler, which sets the claimed flag
 * when a bonus is taken.
 */
using UnityEngine;


using System;

public class DailyBonusScript : MonoBehaviour {

    
	public static string _dailyBonusDate = "CheckDailyBonus";
    
    public static string _dailyBonusDaysCount = "CheckDailyBonusDays";
    
	public static string _dailyBonusClaimed = "IsDailyBonusClaimed";
    
    public static bool isDailyBonusAvailable;
	
	/// <summary>
	/// On the first run the bonus is available, with the streak at day 1 and nothing claimed.
	/// </summary>
	void Awake ()
	{
        if (!PlayerPrefs.HasKey(_dailyBonusDate))
        {
            isDailyBonusAvailable = true;
            
            PlayerPrefs.SetString(_dailyBonusDate, DateTime.Today.ToString());
            
            PlayerPrefs.SetInt(_dailyBonusDaysCount, 1);

            PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
        }
        else
        {
            DateTime _today = DateTime.Today;
            
            // The date round-trips through DateTime.ToString and DateTime.Parse, both using the
            // current culture.
            DateTime _claimDay = DateTime.Parse(PlayerPrefs.GetString(_dailyBonusDate));
            
            TimeSpan diff = _today - _claimDay;
            
            int _daysCount = PlayerPrefs.GetInt(_dailyBonusDaysCount);

            // The streak grows only when yesterday's bonus was claimed. For example, day 3 claimed
            // yesterday makes today day 4.
            if (diff.TotalDays == 1&&PlayerPrefs.GetInt(_dailyBonusClaimed) == 1)
            {
                _daysCount += 1;
                
                isDailyBonusAvailable = true;
                
                PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
            }

            else if (diff.TotalDays <= 0)
            {
				if(PlayerPrefs.GetInt(_dailyBonusClaimed)==0)
				{
	                isDailyBonusAvailable = true;
				}
				else
				{
					isDailyBonusAvailable = false;
				}
            }
            else
            {
                PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
                
				_daysCount = 1;
				
   				isDailyBonusAvailable = true;
				
            }

            // Saving today makes the next Awake measure its gap from this launch.
            PlayerPrefs.SetString(_dailyBonusDate, _today.ToString());
            
            PlayerPrefs.SetInt(_dailyBonusDaysCount, _daysCount);
        }
    }
}
