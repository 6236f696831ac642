/*
 * Moves a platform object with iTween relative moves, started either from Start or by a trigger
 * calling StartPlatForm. In loop mode (mb_OnStart or mb_trigLoop), each leg's OnComplete names the
 * next method, so the L and Z paths repeat forever and H uses one pingPong tween. Otherwise each
 * call runs one trip out or back, chosen by mb_platformIn. mb_completeTrip makes calls that arrive
 * mid-trip do nothing until CompletedTrip or CompleteFullTrip ends the trip. The button texture
 * switches to on for every call, and back to off when a one-shot trip ends.
 */
using UnityEngine;

public class PlatFormManger : MonoBehaviour
{
	/// <summary>
	/// Selects which path StartPlatForm and PlatformMovementCalledOnce run; only H_Platform,
	/// L_Platform and Z_Platform have cases there, so other values start no tween.
	/// </summary>
	public enum e_PlatfromType
	{
		static_Platform=0,
		H_Platform,
		L_Platform,
		Z_Platform,
		triggerOnce_platform,
		fall_Platform,
	}
	public e_PlatfromType 	enum_platformType;

	/// <summary>
	/// Per-leg offsets in the platform's local space; only x and z are read. With (2,0,3), an L
	/// trip out moves +2 on x then +3 on z, and the return moves −3 on z then −2 on x.
	/// </summary>
	public Vector3 	mv_addMoveValues;
	public GameObject	mg_platform;
	/// <summary>
	/// Passed to iTween as a speed, so a longer leg takes longer rather than sharing a fixed
	/// duration.
	/// </summary>
	public float		mf_speed;
	/// <summary>
	/// When set, Start launches the loop with no trigger; together with mb_trigLoop it also decides
	/// between looping and one-shot trips.
	/// </summary>
	public bool 		mb_OnStart;
	public bool			mb_trigLoop;
	public MeshRenderer mesh_button;
	public Texture		mtexture_on;
	public Texture		mtexture_off;
	/// <summary>
	/// False while the platform sits at its start end; CompletedTrip sets it and CompleteFullTrip
	/// clears it, which picks the direction of the next one-shot trip.
	/// </summary>
	private bool		mb_platformIn;
	/// <summary>
	/// Starts true so the first one-shot call is accepted; it is cleared when a trip begins and set
	/// again by the final callback.
	/// </summary>
	private bool		mb_completeTrip = true;
	// Use this for initialization
	void Start () 
	{
		// Null is passed because no trigger started it, so there is no collider to disable.
		if(mb_OnStart)
			StartPlatForm(null);
	}

	public void StartPlatForm(GameObject _triggameObject)
	{
		mesh_button.material.mainTexture = mtexture_on;
		if(mb_OnStart || mb_trigLoop)
		{
			if(_triggameObject != null)
			{
				// Loop mode disables the trigger's BoxCollider so the endless chain starts only
				// once; in one-shot mode the collider stays on, so later entries can send the
				// platform back.
				_triggameObject.GetComponent<BoxCollider>().enabled = false;
			}
			switch(enum_platformType)
			{
				case e_PlatfromType.Z_Platform:
					MoveSidePlusZ();
					break;
				case e_PlatfromType.L_Platform:
					MoveSidePlus();
				break;
				case e_PlatfromType.H_Platform:
					SideWayMovement();
					break;
			}
		}
		else
		{
			Debug.Log("Call PlatformMovementCalledOnce");
			PlatformMovementCalledOnce();
		}
		
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider _enterTrig)
	{
	}

	void OnCollisionEnter(Collision _enterCol)
	{
	}


	public void SideWayMovement()
	{
		// One pingPong tween covers both axes, so the H loop needs no callbacks.
		iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x, "z", mv_addMoveValues.z,
					"speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong,"islocal",true));
	}

	public void MoveSidePlus()
	{
	      // iTween calls the OnComplete method by name on this object when the leg ends; because
	      // the chain is linked by these strings, renaming a method breaks it.
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveDownPlus", "OnCompleteTarget", this.gameObject,"islocal",true));
	}

	public void MoveDownPlus()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveDownMinus", "OnCompleteTarget", this.gameObject,"islocal",true));
	}

	public void MoveDownMinus()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", -mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSideMinus", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	
	public void MoveSideMinus()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", -mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSidePlus", "OnCompleteTarget", this.gameObject,"islocal",true));
	}

	public void MoveSidePlusZ()
	{
	      // First of six Z legs: +x, +z, +x, −x, −z, −x. They sum to zero, so each lap returns to
	      // the start.
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveDownPlusZ", "OnCompleteTarget", this.gameObject,"islocal",true));
	}

	public void MoveDownPlusZ()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSidePlusTwoZ", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	public void MoveSidePlusTwoZ()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSideMinusTwoZ", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
public void MoveSideMinusTwoZ()
	{
      iTween.MoveAdd(mg_platform, iTween.Hash("x", -mv_addMoveValues.x,
        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
        "OnComplete", "MoveDownMinusZ", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	public void MoveDownMinusZ()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", -mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSideMinusZ", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	
	public void MoveSideMinusZ()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", -mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSidePlusZ", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	
	public void PlatformMovementCalledLoop()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
	            "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong,"islocal",true));
	}

	public void PlatformMovementCalledOnce()
	{
		Debug.Log("mb_completeTrip: "+mb_completeTrip);

		// A call made while a trip is still running does nothing.
		if(mb_completeTrip)
		{
			mb_completeTrip = false;
			if(!mb_platformIn)
			{
				switch(enum_platformType)
				{
				case e_PlatfromType.H_Platform:
				// H goes out along the diagonal in a single tween, ending in CompletedTrip.
				iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
					"z", mv_addMoveValues.z,
	          		"speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
					"OnComplete", "CompletedTrip","OnCompleteTarget", this.gameObject,"islocal",true));
					break;
				case e_PlatfromType.L_Platform:
					// L goes out +x then +z; Z goes out +x, +z, +x, reaching (2x, z) from its
					// start.
					MoveSidePlusTrigger();
					break;
				case e_PlatfromType.Z_Platform:
					MoveSidePlusZTrigger();
					break;
				}
			}
			else
			{
				Debug.Log("Back Z OUT");
				switch(enum_platformType)
				{
				case e_PlatfromType.H_Platform:
				iTween.MoveAdd(mg_platform, iTween.Hash("x", -mv_addMoveValues.x,
					"z", -mv_addMoveValues.z,
	          		"speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
					"OnComplete", "CompletedTrip","OnCompleteTarget", this.gameObject,"islocal",true));
					break;
				case e_PlatfromType.L_Platform:
					// Returns run the out legs in reverse with negated offsets and finish in
					// CompleteFullTrip. For Z that is −x, −z, −x, undoing the (2x, z) trip.
					MoveDownMinusTrigger();
					break;
				case e_PlatfromType.Z_Platform:
					MoveSideMinusTwoZTrigger();
					Debug.Log("Back Z");
					break;
				}
			}
		}
	}

	public void MoveSidePlusTrigger()
	{
		  iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveDownPlusTrigger", "OnCompleteTarget", this.gameObject,"islocal",true));
	}

	public void MoveDownPlusTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "CompletedTrip", "OnCompleteTarget", this.gameObject,"islocal",true));
	        	}
	
	public void MoveDownMinusTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", -mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSideMinusTrigger", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	
	public void MoveSideMinusTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", -mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "CompleteFullTrip", "OnCompleteTarget", this.gameObject,"islocal",true));
	}

	public void MoveSidePlusZTrigger()
	{
		  iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveDownPlusZTrigger", "OnCompleteTarget", this.gameObject,"islocal",true));
	}

	public void MoveDownPlusZTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSidePlusTwoZTrigger", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	public void MoveSidePlusTwoZTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "CompletedTrip", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	public void MoveSideMinusTwoZTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", -mv_addMoveValues.x,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveDownMinusZTrigger", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	public void MoveDownMinusZTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("z", -mv_addMoveValues.z,
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "MoveSideMinusZTrigger", "OnCompleteTarget", this.gameObject,"islocal",true));
	}
	
	public void MoveSideMinusZTrigger()
	{
	      iTween.MoveAdd(mg_platform, iTween.Hash("x", -mv_addMoveValues.x, 
	        "speed", mf_speed, "easeType", iTween.EaseType.easeInOutSine,
	        "OnComplete", "CompleteFullTrip", "OnCompleteTarget", this.gameObject,"islocal",true));
	}



	/// <summary>
	/// Runs when the last leg out finishes. With mb_trigLoop set, the button stays lit.
	/// </summary>
	public void CompletedTrip()
	{
		mb_completeTrip = true;
		mb_platformIn = true;
		if(!mb_trigLoop)
			mesh_button.material.mainTexture = mtexture_off;
	}
	public void CompleteFullTrip()
	{
		mb_completeTrip = true;
		mb_platformIn = false;
		if(!mb_trigLoop)
			mesh_button.material.mainTexture = mtexture_off;
	}
}
