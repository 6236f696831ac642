/*
 * Sorts a stone's collisions. On CamCollider it shakes the collider's parent, deactivates the
 * stone and counts the hit, and the third hit shows level failed. On Floor it deactivates the
 * stone and changes the obstacle. Anything else rebounds the stone and resets its curve.
 */
using UnityEngine;

public class StoneCollisionCheck : MonoBehaviour 
{
	private StoneInGame mscript_stone;
	private StoneCurve mscript_StoneCurve;

	int mi_camDamage;
	// Use this for initialization
	void Start () 
	{
		mi_camDamage = 0;
		mscript_stone = GetComponent<StoneInGame>();
		mscript_StoneCurve = GetComponent<StoneCurve>();
	}

	void OnCollisionEnter(Collision _colEnter)
	{
		if(_colEnter.gameObject.name == "CamCollider")
		{
			iTween.ShakePosition(_colEnter.transform.parent.gameObject,iTween.Hash( "x",0.2,"y", 0.2,"Time",1));
			StoneManager.staticscript_stoneManager.DeactivateStone();
			// Per-stone count reset in Start; a fourth or later hit still passes the check and
			// shows the failure again.
			mi_camDamage++;
			if(mi_camDamage>=3)
				UIHandler.Instance.ShowLevelFailed();
		}
		else if(_colEnter.gameObject.tag == "Floor")
		{
			StoneManager.staticscript_stoneManager.DeactivateStone();
			StoneManager.staticscript_stoneManager.ChangeObstacle();
		}
		else
		{
			Debug.Log("Stone Collided Inside:"+_colEnter.gameObject.name);
			
			// Clears the out-path flag before rebounding, so LateUpdate stops driving the miss
			// path.
			mscript_StoneCurve.mb_ballOutpath = false;
			mscript_stone.StoneRebound();
			mscript_StoneCurve.ResetValues();
		}
	}

	void OnTriggerEnter(Collider _trigEnter)
	{
	}
}
