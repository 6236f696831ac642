using UnityEngine;

public class WaterTileDogCameraControl : MonoBehaviour {

	public Transform mt_target;            //the character
	public float   mf_lookSmooth = 0.09f;  //used to move smoothly
	public Vector3 mv_offSetOnTarget=new Vector3(0f,6f,-8f);  //to offset we can adjust  
	public float   xTilt = 10f; 
	WaterTileDogCharacterControl mscript_dogCharControl;  //script of character
	
	Vector3 mv_destination = Vector3.zero;
	float rotateVal;
	void Start()
	{
		SetCameraTarget (mt_target);  //setting camera on target
	}


	/// <summary>
	/// Runs in LateUpdate so the camera follows the character after it has moved this frame.
	/// </summary>
	void LateUpdate()
	{
		MoveToTarget();  //got to target
		LookAtTarget();
	}

	public void SetCameraTarget(Transform _target)
	{
		mt_target = _target;
		
		if(_target != null)
		{
			// Without this script on the target, MoveToTarget has no rotation to use and fails
			// every frame.
			if(mt_target.GetComponent<WaterTileDogCharacterControl>())
			{
				mscript_dogCharControl = mt_target.GetComponent<WaterTileDogCharacterControl>();  //if script exist,the target can be move
			}
			else
				Debug.LogError("Target Transform Does not contain DogCharacterControl");  //error if the target is not move
		}
		else
		{
			Debug.LogError("Target Transform not available");
		}
	}

	public void MoveToTarget()
	{	
		// The offset is rotated by the character's target rotation so the camera stays behind it;
		// default is 6 up and 8 back.
		mv_destination=mscript_dogCharControl.TargetRotation*mv_offSetOnTarget;
		mv_destination+=mt_target.position;
		transform.position=mv_destination;
	}

	public void LookAtTarget()
	{
		// SmoothDampAngle eases yaw towards the target's, taking the short way across 0/360;
		// rotateVal keeps the damping velocity between frames.
		float eulerYAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, mt_target.eulerAngles.y, ref rotateVal, mf_lookSmooth);
		transform.rotation = Quaternion.Euler(xTilt,eulerYAngle , 0);
	}
}
