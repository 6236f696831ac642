/*
 * Makes a floating crate bob between its start height and mf_shakeValue. Any collider entering
 * sinks it 0.25 below mf_shakeValue, and only the first entry adds 100 score. On exit it rises
 * back to the start height, then resumes bobbing via an OnComplete callback.
 */
using UnityEngine;

public class PlatformEffectInGame : MonoBehaviour 
{
	public float 	mf_shakeValue;
	public float	mf_speed;
	public float	mf_iniYvalue;
	public bool		mb_scored;
	// Use this for initialization
	void Start () 
	{
		mb_scored = false;
		// AfterImpact returns the crate to this height, so it is read before any tween moves the
		// crate.
		mf_iniYvalue = transform.position.y;
		FloatInWater();
	}
	
	public void FloatInWater()
	{
		// MoveTo's y is an absolute height, not an offset, so the bob spans the start height and
		// mf_shakeValue.
		iTween.MoveTo(this.gameObject, iTween.Hash("name","FloatEffect", "y", mf_shakeValue,"speed",mf_speed,
             "easetype", iTween.EaseType.easeInOutSine,
             "loopType", iTween.LoopType.pingPong));
	}
	
	public void DogImpact()
	{
		AchievementsHandler.myScript.CheckCratesCollect();
		// Stopping the running float first keeps it from fighting the sink tween.
		iTween.Stop(this.gameObject);
		iTween.MoveTo(this.gameObject, iTween.Hash("y", mf_shakeValue-0.25f,"speed",mf_speed+.5,
             "easetype", iTween.EaseType.easeOutSine,
             "loopType", iTween.LoopType.none));
	}

	public void AfterImpact()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash(
			"y", mf_iniYvalue,"speed",mf_speed+.5,
		                                                "easetype", iTween.EaseType.easeOutSine,
		                                                "loopType", iTween.LoopType.none,
		                                           		"OnComplete","FloatInWater", 
		                                           		"OnCOmpleteTarget", this.gameObject));
	}

	void OnTriggerEnter(Collider _enterTrig)
	{
		DogImpact();
		Debug.Log("TRIGGER");
		if(!mb_scored)
		{
			// Set before scoring, so entries after the first still sink the crate but add no
			// points.
			mb_scored = true;
			UIHandler.Instance.OnScoreIncrement (100, "");
			LevelData.Instance.OnScoreIncrement(100);
		}
	}

	void OnTriggerExit(Collider _exitTrig)
	{
		AfterImpact();
		Debug.Log("Exit TRIGGER");
	}
}
