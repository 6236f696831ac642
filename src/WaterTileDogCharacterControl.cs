using UnityEngine;

/// <summary>
/// The tile dog's controls: a tap jumps to the next tile, touch and hold jumps further.
/// </summary>
public class WaterTileDogCharacterControl : MonoBehaviour
{
	/// <summary>
	/// The dog's heading, which the camera follows.
	/// </summary>
	public Quaternion TargetRotation;
	public float mf_forwardSpeed = 3f;
	public float mf_jumpSpeed = 5f;
	public float mf_highJumpSpeed = 7f;
	/// <summary>
	/// A touch held this long (seconds) makes the high jump when it is let go.
	/// </summary>
	public float mf_holdTime = 0.3f;
	/// <summary>
	/// A jump made within this time of the last landing is continuous and adds mi_continuousScore.
	/// </summary>
	public float mf_continuousTime = 1f;
	public int mi_continuousScore = 10;

	Rigidbody mrb_body;
	WaterTileCollisionDetectionManager mscript_collision;
	bool mb_jumping;
	float mf_touchStart;
	float mf_landedTime = -100f;

	void Awake ()
	{
		mrb_body = GetComponent<Rigidbody> ();
		mscript_collision = GetComponent<WaterTileCollisionDetectionManager> ();
		TargetRotation = Quaternion.Euler (0, transform.eulerAngles.y, 0);
		StaticVariables.mDogAnimationType = e_DOG_ANIMATION_TYPE.Idle;
	}

	void Update ()
	{
		TargetRotation = Quaternion.Euler (0, transform.eulerAngles.y, 0);
		// Landing stops the dog where it stands; there is no friction to do it.
		if (mb_jumping && mscript_collision.mb_bodyCollide) {
			mb_jumping = false;
			mrb_body.velocity = Vector3.zero;
			mf_landedTime = Time.time;
			StaticVariables.mDogAnimationType = e_DOG_ANIMATION_TYPE.Idle;
		}
		// Taps outside play belong to the pause and tutorial screens.
		if (Input.touchCount == 0 || StaticVariables.mGameState != e_GAME_STATE.GamePlay)
			return;
		Touch touch = Input.GetTouch (0);
		if (touch.phase == TouchPhase.Began)
			mf_touchStart = Time.time;
		else if (touch.phase == TouchPhase.Ended && !mb_jumping && mscript_collision.mb_bodyCollide)
			Jump (Time.time - mf_touchStart >= mf_holdTime ? mf_highJumpSpeed : mf_jumpSpeed);
	}

	void Jump (float _upSpeed)
	{
		if (Time.time - mf_landedTime <= mf_continuousTime) {
			UIHandler.Instance.OnScoreIncrement (mi_continuousScore, "");
			LevelData.Instance.OnScoreIncrement (mi_continuousScore);
		}
		mb_jumping = true;
		StaticVariables.mDogAnimationType = e_DOG_ANIMATION_TYPE.Jump;
		mrb_body.velocity = TargetRotation * Vector3.forward * mf_forwardSpeed + Vector3.up * _upSpeed;
	}
}
