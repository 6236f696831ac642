/*
 * Animates a menu popup. OnEntryAnimation hides the pieces, fades the background in through
 * OnPanelFade, springs each piece to full size 0.1 s apart, and only after the last one sets the
 * menu state. OnExitAnimation shrinks the pieces in reverse order, starts the fade out and
 * deactivates the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuPopUpEffects : MonoBehaviour 
{
	public GameObject BG_Panel ;
    public GameObject megadiscount;
	
	public GameObject[] PopUpObjects ;
	public GameObject[] MoveObjects ;
	
	private Color _BGColor ;

	void Awake()
	{		
	}
	
	void OnEnable()
    {
        // Each enable hides the discount object and stores Megadis as 1.
        megadiscount.SetActive(false);
        PlayerPrefs.SetInt("Megadis" , 1);		
	}
	
	public IEnumerator OnEntryAnimation(e_MENUSTATE nextState)
	{
		for(int i=0 ; i<PopUpObjects.Length ; i++)
		{
			PopUpObjects[i].transform.localScale = Vector3.zero ;
		}
		
		if(BG_Panel)
		{
			_BGColor = BG_Panel.GetComponent<Image>().color ;
			BG_Panel.GetComponent<Image>().color = new Color(_BGColor.r,_BGColor.g,_BGColor.b,0) ;
		}
		
		yield return new WaitForSeconds(0.05f) ;
		// The popup moves to its parent's origin only after the pieces are already at zero scale.
		transform.localPosition = Vector3.zero ;
		if(BG_Panel)
		{
			iTween.ValueTo(BG_Panel,iTween.Hash("from",0f, "to",1f, "time", 0.5f, "onupdatetarget", gameObject, "onupdate","OnPanelFade"))	;
		}
		
		for(int i=0 ; i<PopUpObjects.Length ; i++)
		{
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.one,"time",0.5f,"easetype",iTween.EaseType.spring))	;
			yield return new WaitForSeconds(0.1f);
		}
		// With four pieces, the state changes about 0.05 + 4 × 0.1 = 0.45 s after the call.
		StaticVariables.mMenuState = nextState;
	}
	
	public void OnPanelFade(float val)
	{
		if(BG_Panel)
		{
			BG_Panel.GetComponent<Image>().color = new Color(_BGColor.r,_BGColor.g,_BGColor.b,val) ;
		}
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
			iTween.ValueTo(BG_Panel,iTween.Hash("from",1f, "to",0f, "time", 0.5f, "onupdatetarget", gameObject, "onupdate","OnPanelFade"))	;
		}
		yield return new WaitForSeconds(0.35f);
		gameObject.SetActive(false);
	}
}
