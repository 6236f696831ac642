/*
 * On enable the image shows Continue only when startbutton is "true" and the "conti" pref is 0,
 * and otherwise shows Play. Pressing it once sets the flag and requests in-app item 3.
 */
using UnityEngine;
using UnityEngine.UI;
public class Check_PlayContinue : MonoBehaviour {
	public Sprite _Play;
	public Sprite _Continue;
	void OnEnable()
	{
		if(gameConfigs.startbutton =="true"){
		// An unset "conti" key reads as 0, so a fresh install shows Continue.
		if(PlayerPrefs.GetInt("conti")==0)
		{
			gameObject.GetComponent<Image>().sprite =_Continue;
		}
		else
		{
			gameObject.GetComponent<Image>().sprite =_Play;
		}
		}
		else
		{
			gameObject.GetComponent<Image>().sprite =_Play;
		}
	}
	public void Continue_btn()
	{
		if(gameConfigs.startbutton =="true"){
		if(PlayerPrefs.GetInt("conti")==0)
		{
			PlayerPrefs.SetInt("conti",1);
			AdsManager.Instance.RequestToInApp(3);
			gameObject.GetComponent<Image>().sprite =_Play;
		}
		}
	}

}
