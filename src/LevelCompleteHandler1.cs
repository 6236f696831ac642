/*
 * Drives the level-complete screen. OnEntryAnimation first resets every panel, stripe, star and
 * the Next button to hidden or zero scale. On a timed schedule it then fades the background in,
 * pops the panels and counts four score figures up from zero through iTween value tweens, whose
 * per-frame callbacks write the truncated numbers into Text components. Near its end it starts
 * ShowStars, which lights as many stars as _iTotalStarsInGame allows and only then grows the Next
 * button. The public score fields and star count must be set before the entry coroutine starts,
 * because each tween reads its target when it is launched.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelCompleteHandler1 : MonoBehaviour {
	
	public GameObject[] PopUpObjects ;
	public GameObject BG_PanelFade ;
	public GameObject BG_PanelScale ;
	
	public GameObject _LcLevelBonusText ;
	public GameObject _LcTotalScoreText ;
	public GameObject _LcScoreText ;
	public GameObject _LcBonesText ;
	public GameObject _LevelBonusStripe ;
	public GameObject _ScoreStripe ;
	public GameObject _TotalScoreStripe ;
	public GameObject _BonesGainedStripe ;
	public GameObject _SharePanel ;
	public GameObject _Fsharebutton;

	public Text _txtLevelCompleted;

	public GameObject ParticleCamara;
	
	
	/// <summary>
	/// Background colour captured on entry; OnPanelFade keeps its RGB and replaces only alpha, so
	/// it must be set before the fade tween runs.
	/// </summary>
	private Color _BGColor ;
	/// <summary>
	/// Targets for the counter tweens; each is read when its tween is launched, so a later change
	/// does not alter a count already running.
	/// </summary>
	[HideInInspector]	public int _iLevelScore ;
	[HideInInspector]	public int _iScoreBonus ;
	[HideInInspector]	public int _iTotalScore ;
	[HideInInspector]	public int _iBonesRewards ;
	/// <summary>
	/// Number of stars to light; a value above Stars.Length lights every star, and zero or less
	/// lights none.
	/// </summary>
	[HideInInspector]	public int _iTotalStarsInGame ;

	[HeaderAttribute("starEffect")]
	public Image[]	 Stars ;
	public GameObject _StarParticle ;
	/// <summary>
	/// Local positions for the star particles, indexed like Stars; it needs an entry for each star
	/// that gets lit.
	/// </summary>
	public Vector3[] _StarPos ;
	public GameObject Btn_Next;
	public GameObject _ParentForParticles;
	
	public IEnumerator OnEntryAnimation(e_GAME_STATE nextState) {
		// Removes one iTween component left on this object, if any, before the sequence restarts.
		if(GetComponent<iTween>())
		{
			Destroy(GetComponent<iTween>());
		}
		//Back Ground Panel Fade In and Scale Up...
		for(int i=0 ; i<PopUpObjects.Length ; i++)
		{
			PopUpObjects[i].transform.localScale = Vector3.zero ;
		}

		for(int i=0 ; i<Stars.Length ; i++)
		{
			Stars[i].transform.localScale = Vector3.zero ;
		}

		if(BG_PanelFade)
		{
			_BGColor = BG_PanelFade.GetComponent<Image>().color ;
			BG_PanelFade.GetComponent<Image>().color = new Color(_BGColor.r,_BGColor.g,_BGColor.b,0) ;
		}
		if(Btn_Next)
		{
			Btn_Next.transform.localScale = Vector3.zero;
		}
		// The stripes are hidden here and switched on one at a time below, each just before its
		// own tween.
		_LevelBonusStripe.GetComponent<RectTransform>().localScale = Vector3.zero ;
		_LevelBonusStripe.SetActive(false) ;
		_ScoreStripe.SetActive(false) ;
		_TotalScoreStripe.SetActive(false);
		_BonesGainedStripe.SetActive(false);
		
		if(BG_PanelScale)
		{
			BG_PanelScale.GetComponent<RectTransform>().localScale = Vector3.zero ;
		}
				
		yield return new WaitForSeconds(0.1f) ;
		if(BG_PanelFade)
		{
			iTween.ValueTo(BG_PanelFade,iTween.Hash("from",0f, "to",1f, "time",0.5f, "onupdatetarget",gameObject,"onupdate","OnPanelFade")) ;
		}
		
		yield return new WaitForSeconds(0.1f) ;
		iTween.ScaleTo(BG_PanelScale,iTween.Hash("Scale",Vector3.one,"time",1f,"easetype",iTween.EaseType.easeOutBack, "delay", 0f)) ;	
		
		yield return new WaitForSeconds(0.5f) ;
		// Panels pop in 0.1 s apart; with three PopUpObjects the level bonus stripe appears about
		// 0.1 + 0.1 + 0.5 + 0.3 = 1.0 s after the coroutine starts.
		for(int i=0 ; i<PopUpObjects.Length ; i++)
		{
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.one,"time",0.5f,"easetype",iTween.EaseType.easeOutBack))	;
			yield return new WaitForSeconds(0.1f) ;
		}
		
		// LEVEL BONUS.....
		_LevelBonusStripe.SetActive(true) ;
		iTween.ScaleTo(_LevelBonusStripe,iTween.Hash("scale",Vector3.one,"time",0.1f, "delay",0f, "easetype",iTween.EaseType.easeInOutExpo)) ;
		
		// Counts from 0 to _iLevelScore in 0.5 s, with OnTimerBonusIncrease writing each
		// intermediate value.
		iTween.ValueTo(_LcLevelBonusText,iTween.Hash("from",0f,"to",_iLevelScore,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnTimerBonusIncrease",
                                                     "oncomplete","OnTimerBonusIncreaseComplete","oncompletetarget",gameObject)) ;
		
		yield return new WaitForSeconds(0.35f) ;
		// TARGET BONUS.....
		_ScoreStripe.SetActive(true) ;
		// Each stripe slides to a fixed local y (18, -25, -70) rather than a position computed
		// from the others.
		iTween.MoveTo(_ScoreStripe,iTween.Hash("y",18f, "time",0.3f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true)) ;
		
		yield return new WaitForSeconds(0.1f) ;
		iTween.ValueTo(_LcScoreText,iTween.Hash("from",0f, "to",_iScoreBonus, "time", 0.5f, "onupdatetarget", gameObject, "onupdate","OnTargetBonusIncrease",
                                                "oncomplete","OnTargetBonusIncreaseComplete","oncompletetarget", gameObject)) ;
		
		
		yield return new WaitForSeconds(0.35f) ;
		// TOTAL SCORE BONUS ....
		_TotalScoreStripe.SetActive(true) ;
		iTween.MoveTo(_TotalScoreStripe,iTween.Hash("y",-25f,"time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true)) ;
		iTween.ValueTo(_LcTotalScoreText,iTween.Hash("from",0f, "to",_iTotalScore, "time", 0.5f, "onupdatetarget", gameObject, "onupdate", "OnTotalRewardsIncrease")) ;
		
		yield return new WaitForSeconds(0.35f) ;
		// BONES GAINED.....
		_BonesGainedStripe.SetActive(true) ;
		iTween.MoveTo(_BonesGainedStripe,iTween.Hash("y", -70f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true)) ;
		// The bones count runs for 2 s, four times longer than the other counters.
		iTween.ValueTo(_LcBonesText,iTween.Hash("from",0f, "to",_iBonesRewards,"time",2f,"onupdatetarget",gameObject,"onupdate","OnCoinBonusIncrease")) ;


		iTween.ScaleTo(_SharePanel, iTween.Hash("scale", Vector3.one , "time", 0.5f , "delay", 0.2f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(0.25f) ;

		iTween.ScaleTo(_Fsharebutton, iTween.Hash("scale", Vector3.one , "time", 0.5f , "delay", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));

		yield return new WaitForSeconds(0.9f);
		// Stars run as a separate coroutine, so the 1.5 s wait after this call does not hold them
		// back.
		StartCoroutine(ShowStars()) ;
		yield return new WaitForSeconds(1.5f);
	}

	void Start () 
	{
		_txtLevelCompleted.text = "Level "+StaticVariables._iCurrentLevel + " Completed";
		// The prompt fires 3.5 s after Start, whatever point the entry animation has reached.
		Invoke("showrateandshare",3.5f);

		if(AdsManager.Instance)
		{
			// The achievement check sits inside the same guard, so it is skipped whenever
			// AdsManager.Instance is missing.
			AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_COMPLETE, gameConfigs.LcAdDelay);
			AchievementsHandler.myScript.CheckForUnlockAllLevels();
		}
	}

	/// <summary>
	/// Sets the game state to LevelComplete, then shows at most one prompt. The rate prompt wins
	/// when the level is in RateLevels_ex and rating is stored as "false". Otherwise the share
	/// prompt is shown for a level in ShareLevels_ex while sharing is stored as "false". The return
	/// after each prompt ends the search.
	/// </summary>
	void showrateandshare()
	{
		StaticVariables.mGameState=e_GAME_STATE.LevelComplete;
		if(PlayerPrefs.GetString(GameEnums.Rateme) =="false")
		{
			for (int i=0 ; i< GameConfigs2015.RateLevels_ex.Count ; i++)
			{
				print(""+GameConfigs2015.RateLevels_ex[i] +"      rate   "+ StaticVariables._iCurrentLevel);
				if(GameConfigs2015.RateLevels_ex[i] == StaticVariables._iCurrentLevel)
				{
					NativePopUp.myScript.Show_Rate1();
					
					return;
				}
			}
		}
		
		if(PlayerPrefs.GetString(GameEnums.Shareme) =="false")
		{
			for (int i=0 ; i< GameConfigs2015.ShareLevels_ex.Count ; i++)
			{
				print(""+GameConfigs2015.ShareLevels_ex[i] +"      share   "+ StaticVariables._iCurrentLevel);
				if(GameConfigs2015.ShareLevels_ex[i] == StaticVariables._iCurrentLevel)
				{
					NativePopUp.myScript.Show_Share();
					
					return;
				}
			}
		}
	}
	
	public void OnTimerBonusIncrease(float val) 
	{
		// The float tween value is truncated, not rounded: 249.8 is shown as 249.
		_LcLevelBonusText.GetComponent<Text>().text = string.Empty + (int)val ;
	}
	
	public void OnTimerBonusIncreaseComplete()  { }
	
	public void OnTargetBonusIncrease(float val) 
	{
		_LcScoreText.GetComponent<Text>().text = string.Empty + (int)val ;
	}
	
	public void OnTargetBonusIncreaseComplete()  { }

	
	public void OnTotalRewardsIncrease(float val) 
	{
		_LcTotalScoreText.GetComponent<Text>().text = string.Empty + (int)val ;
	}
	
	public void OnCoinBonusIncrease(float val) 
	{
		_LcBonesText.GetComponent<Text>().text = string.Empty + (int)val ;
	}
	
	/// <summary>
	/// Called by the fade tween with alpha running from 0 to 1; RGB comes from the _BGColor
	/// captured in OnEntryAnimation.
	/// </summary>
	public void OnPanelFade(float val)
	{
		if(BG_PanelFade)
		{
			BG_PanelFade.GetComponent<Image>().color = new Color(_BGColor.r,_BGColor.g,_BGColor.b,val) ;
		}
	}
	
	/// <summary>
	/// Lights the first _iTotalStarsInGame stars 0.3 s apart. Each lit star gets a particle burst
	/// destroyed after 1 s, a sound keyed by the star index, and a shrink from 5x to normal scale;
	/// unearned stars stay disabled. With 3 earned stars, the Next button starts growing about 0.25
	/// + 3 × 0.3 = 1.15 s after the call.
	/// </summary>
	IEnumerator ShowStars()
	{

		if(Btn_Next)
		{
			// The Next button stays hidden until every earned star has appeared.
			Btn_Next.transform.localScale = Vector3.zero;
		}

		ParticleCamara.SetActive(true);





		Debug.Log ("LEVEL COMPLE STARS :: " + _iTotalStarsInGame);

		for(int i=0 ; i<Stars.Length ; i++)
		{
			Stars[i].transform.localScale = Vector3.zero ;
		}
		
		yield return new WaitForSeconds(0.25f) ;
		//APPEAR STARS AND PLAY PARTICLE WITH SOUND...
		for(int i=0 ; i<Stars.Length ; i++)
		{
			Stars[i].enabled = false ;
			
			if(i < _iTotalStarsInGame)
			{
				GameObject _starEffect ;
				_starEffect = Instantiate(_StarParticle) ;
				// Parenting under _ParentForParticles makes _StarPos[i] an offset local to that
				// object.
				_starEffect.transform.parent = _ParentForParticles.transform ;
				_starEffect.transform.localPosition = _StarPos[i] ;
				
				Destroy(_starEffect, 1f) ;
				
				Stars[i].enabled = true ;
				SoundManager.Instance.OnStarEnableSound(i);
				Stars[i].transform.localScale = Vector3.one * 5;
				iTween.ScaleTo(Stars[i].gameObject,iTween.Hash("scale",Vector3.one,"time",0.25f,"easetype",iTween.EaseType.easeOutBounce)) ;
				yield return new WaitForSeconds(0.3f) ;
			}
		}

		if(Btn_Next)
		{
			iTween.ScaleTo(Btn_Next,iTween.Hash("scale",Vector3.one,"time",0.35f,"easetype",iTween.EaseType.easeOutBack));
		}
	}
	
}
