/*
 * Starts a looping ping-pong scale pulse on a menu button chosen by its GameObject name. The two
 * unlock buttons pulse only while something stays locked, and Play starts pulsing 2.5 seconds
 * after it is enabled.
 */
using UnityEngine;

public class BuyUnlockAnimation : MonoBehaviour 
{	
	void OnEnable()
	{
		if(gameObject.name == "UnlockAllDogs")
		{
			if(PlayerPrefs.GetString(StaticVariables._sUnlockedDogDetails) != "11111111")
				iTween.ScaleTo(gameObject, iTween.Hash("Scale", new Vector3(0.9f, 0.9f, 0.9f), "time", 1, "easetype", iTween.EaseType.easeInOutBack, "LoopType", iTween.LoopType.pingPong));
		}
		else if(gameObject.name == "UnlockAllLevels")
		{
			if(PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsDetails) < StaticVariables._iTotalLevel)
				iTween.ScaleTo(gameObject, iTween.Hash("Scale", new Vector3(0.9f, 0.9f, 0.9f), "time", 1, "easetype", iTween.EaseType.easeInOutBack, "LoopType", iTween.LoopType.pingPong));
		}
		else if(gameObject.name == "Play")
		{
			Invoke("PlayBtnAnimation", 2.5f);
		}
	}
	
	void OnDisable()
	{
		// Removing the iTween component ends the looping tween while hidden; the next OnEnable
		// starts a fresh one.
		if(GetComponent<iTween>())
			Destroy(GetComponent<iTween>());
	}
	
	void PlayBtnAnimation()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("Scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 1f, "easetype", iTween.EaseType.easeInOutBack, "LoopType", iTween.LoopType.pingPong));
	}
}
