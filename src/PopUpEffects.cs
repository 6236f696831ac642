/*
 * Plays entry and exit animations for an in-game popup and, when isLevelFail is set, counts the
 * score and bones figures up from zero into labels. OnEntryAnimation captures the background
 * colour that OnPanelFade reuses, fades it in, springs each piece 0.15 s apart, runs the optional
 * counters, and writes nextState to the game state only at the end. OnExitAnimation reverses the
 * scale-up, fades out and deactivates the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopUpEffects : MonoBehaviour {

	public GameObject[] PopUpObjects ;
	public GameObject BG_Panel ;
	
	private Color _BGColor ;
	public	int _iLfBonesCollected ;
	public	int _iLfScoreCollected ;
	public Text _LfScoreBonusTxt ;
	public Text _LfBonesTxt ;
	
	public bool isLevelFail ;
	void Start () {
	}
	
	public IEnumerator OnEntryAnimation(e_GAME_STATE nextState)
	{
		if(GetComponent<iTween>())
		{
			Destroy(GetComponent<iTween>());
		}
		
		for(int i=0 ; i<PopUpObjects.Length ; i++)
		{
			PopUpObjects[i].transform.localScale = Vector3.zero ;
		}
		
		if(BG_Panel)
		{
			
			_BGColor = BG_Panel.GetComponent<Image>().color ;

			
			BG_Panel.GetComponent<Image>().color = new Color(_BGColor.r,_BGColor.g,_BGColor.b,0) ;
		}
		
		yield return new WaitForSeconds(0.1f) ;
		if(BG_Panel)
		{
			iTween.ValueTo(BG_Panel,iTween.Hash("from",0f, "to",1f, "time",0.5f, "onupdatetarget",gameObject,"onupdate","OnPanelFade"))	;
		}
		
		yield return new WaitForSeconds(0.25f) ;
		for(int i=0 ; i<PopUpObjects.Length ; i++)
		{
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring))	;
			yield return new WaitForSeconds(0.15f) ;
		}
		
		if(isLevelFail)
		{

			// Counts from 0 to _iLfScoreCollected over 0.5 s; the bones count starts 0.15 s later
			// and overlaps it.
			iTween.ValueTo(gameObject,iTween.Hash("from",0f, "to",_iLfScoreCollected, "time", 0.5f, "onupdatetarget", gameObject, "onupdate","OnLevelFailScoreIncrease"));

			yield return new WaitForSeconds(0.15f) ;
			
			iTween.ValueTo(gameObject,iTween.Hash("from",0f, "to",_iLfBonesCollected, "time", 0.5f, "onupdatetarget", gameObject, "onupdate", "OnLevelFailBonesIncrease")) ;
			
			yield return new WaitForSeconds(0.15f);
		}
		
		yield return new WaitForSeconds(0.1f) ;
		// For two pieces on a level fail, this runs about 0.1 + 0.25 + 0.3 + 0.3 + 0.1 = 1.05 s
		// after the call.
		StaticVariables.mGameState = nextState ;		
	}
	
	public void OnLevelFailScoreIncrease(float val) 
	{
		_LfScoreBonusTxt.text = "Score : " + (int)val ;
	}
	
	public void OnLevelFailBonesIncrease(float val) 
	{
		_LfBonesTxt.text = "Bones : " + (int)val ;
	}
	
	public IEnumerator OnExitAnimation()
	{
		for(int i=(PopUpObjects.Length)-1 ; i>=0 ; i--)
		{
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.zero,"time",0.15f,"easetype",iTween.EaseType.easeInQuart))	;			
			yield return new WaitForSeconds(0.05f);
		}
		
		if(BG_Panel)
		{
			iTween.ValueTo(BG_Panel,iTween.Hash("from",1f, "to",0f, "time",0.5f, "onupdatetarget",gameObject,"onupdate","OnPanelFade"))	;
		}
		yield return new WaitForSeconds(0.35f) ;
		gameObject.SetActive(false) ;
	}
	
	public void OnPanelFade(float val)
	{
		if(BG_Panel)
		{
			BG_Panel.GetComponent<Image>().color = new Color(_BGColor.r,_BGColor.g,_BGColor.b,val) ;
		}
	}
}
