/*
 * Slides a set of menu panels on and off screen and pops a play button in or out. Awake records
 * each panel's starting anchored position and publishes the instance in a static field. MenuIn
 * slides the panels in one after another, then grows the button. MenuOut returns the panels in
 * reverse order, then shrinks the button and deactivates the object.
 */
using UnityEngine;
using System.Collections;
public class MenuUIAnimation : MonoBehaviour {

	public static MenuUIAnimation staticscript_menuUIAnim;

	public GameObject mg_playbtn;
	public bool mb_playbtn;
	public e_MENUSTATE enum_stateUI;

	[Header("Slide UI")]
	public SlideUI[] mscript_SlideArray;

	[Header("PositionToMove OnScreen")]
	public Vector3[] mv_uiMovePosition;

	/// <summary>
	/// Filled in Awake with one anchored position per slide panel; OnExitAnimation sends panel i
	/// back to entry i.
	/// </summary>
	private Vector3[] mv_iniPosi;


	void Awake()
	{
		staticscript_menuUIAnim = this;
		mv_iniPosi = new Vector3[mscript_SlideArray.Length];
		for( int i=0;i<mv_iniPosi.Length;i++)
		{
			mv_iniPosi[i]=mscript_SlideArray[i].gameObject.GetComponent<RectTransform>().anchoredPosition;
		}
	}
	// Use this for initialization
	void Start () 
	{

	}
	public void MenuIn(float _delayIn)
	{
		StartCoroutine(OnEntryAnimation(_delayIn,enum_stateUI));
	}
	public void MenuOut(float _delayOut)
	{
		StartCoroutine(OnExitAnimation(_delayOut));
	}
	IEnumerator PlayIn()
	{
		yield return new WaitForSeconds(0);
	
		iTween.ScaleTo (mg_playbtn, iTween.Hash ("Scale",Vector3.one,"time",1,"easetype",iTween.EaseType.easeOutElastic));

		yield return new WaitForSeconds(0.25f);
		// StaticVariables.mMenuState is set a quarter second after the button starts scaling, so
		// nothing reading it sees the new state before the button begins to appear.
		StaticVariables.mMenuState=enum_stateUI;
	}

	IEnumerator PlayOut()
	{
		yield return new WaitForSeconds(0);


		iTween.ScaleTo (mg_playbtn, iTween.Hash ("Scale",Vector3.zero,"time",0.5,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds(1f);
		gameObject.SetActive(false);
	}

	public IEnumerator OnEntryAnimation(float _delay,e_MENUSTATE nextState)
	{
		mg_playbtn.transform.localScale = Vector3.zero;
		yield return new WaitForSeconds (_delay);
		for(int i=0;i<mscript_SlideArray.Length;i++)
		{
			// mv_uiMovePosition must hold at least as many entries as mscript_SlideArray, indexed
			// in step with it.
			mscript_SlideArray[i].SetSlideValue(0.5f,0,mv_uiMovePosition[i]);
			yield return new WaitForSeconds(0.15f);
		}
		yield return new WaitForSeconds (0.5f);
		if(mb_playbtn)
		{
			StartCoroutine(PlayIn());
		}
	}

	public IEnumerator OnExitAnimation(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		for(int i=mscript_SlideArray.Length-1;i>=0;i--)
		{
			mscript_SlideArray[i].SetSlideValue(1,0,mv_iniPosi[i]);
			yield return new WaitForSeconds(0.05f);
		}
		if(mb_playbtn)
		{
			StartCoroutine(PlayOut());
		}
	}
}
