/*
 * Tracks whether the body is touching anything. During gameplay it rides along with platforms by
 * parenting to them, and ends the level on EndPoint or UnderWater triggers.
 */
using UnityEngine;
public class WaterTileCollisionDetectionManager : MonoBehaviour
{
	public bool mb_bodyCollide;
	void OnCollisionEnter(Collision _enterCol)
	{
		mb_bodyCollide=true;	
	}
	void OnCollisionExit(Collision _exitCol)
	{
		mb_bodyCollide=false;	
	}
	void OnCollisionStay(Collision _stayCol)
	{
		mb_bodyCollide=true;	
	}

	void OnTriggerEnter(Collider _enterTrig)
	{
		if(StaticVariables.mGameState!=e_GAME_STATE.GamePlay) return;

		if(_enterTrig.gameObject.tag=="Platform")
		{
			// Parenting makes the body move with the platform; OnTriggerExit unparents it, but
			// only during gameplay.
			this.transform.parent=_enterTrig.transform;
		}
		else if(_enterTrig.gameObject.name=="W_Plane"){}
		else if(_enterTrig.gameObject.name=="EndPoint")
		{
			UIHandler.Instance.ShowLevelComplete();
		}
		else if(_enterTrig.gameObject.tag=="UnderWater")
		{
			UIHandler.Instance.ShowLevelFailed();
		}
	}
	
	void OnTriggerExit(Collider _exitTrig)
	{
		if(StaticVariables.mGameState!=e_GAME_STATE.GamePlay) return;

		if(_exitTrig.gameObject.tag=="Platform")
		{
			this.transform.parent=null;
		}
	}
}
