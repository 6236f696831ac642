using UnityEngine;

/// <summary>
/// On the ball: moves it along its path (the throw to the player, the hit to a catch point, or
/// out), adding AnimationCurve offsets to the straight line, and tells BallManager at its end.
/// </summary>
public class BallCurve : MonoBehaviour
{
	/// <summary>
	/// 0: x offset of the hit and out paths; 1 and 2: x and y offsets of the throw.
	/// </summary>
	public AnimationCurve[] mAnimationCurves;

	public float mf_speedValue;
	public float mf_curveValueSpeed;

	public bool mb_ballInCurve;
	public bool mb_ballOutpath;
	public bool mb_ballAtDog;

	Vector3 mvStartPos;
	Vector3 mvEndPos;
	float mfTime;

	/// <summary>
	/// BALLINGAME is the throw, MISS the way out, any other string the way to the dog.
	/// </summary>
	public void InitializeBall (Vector3 _toPosi, string _ballType)
	{
		mvStartPos = transform.position;
		mvEndPos = _toPosi;
		mfTime = 0;
		mb_ballInCurve = _ballType == "BALLINGAME";
		mb_ballOutpath = _ballType == "MISS";
		mb_ballAtDog = !mb_ballInCurve && !mb_ballOutpath;
	}

	void LateUpdate ()
	{
		// The ball freezes outside GamePlay and resumes where it stopped; a swipe clears
		// mb_ballInCurve, so the ball waits where it was hit until its next path is given.
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay || !(mb_ballInCurve || mb_ballOutpath || mb_ballAtDog))
			return;
		if (mfTime <= 1f) {
			Vector3 _posi = mvStartPos + (mvEndPos - mvStartPos) * mfTime;
			if (mb_ballInCurve) {
				_posi.x += mAnimationCurves [1].Evaluate (mfTime);
				_posi.y += mAnimationCurves [2].Evaluate (mfTime);
				mfTime += Time.deltaTime * mf_curveValueSpeed;
			} else {
				_posi.x += mAnimationCurves [0].Evaluate (mfTime);
				mfTime += Time.deltaTime * mf_speedValue;
			}
			transform.position = _posi;
		} else {
			bool _atDog = mb_ballAtDog;
			mb_ballInCurve = mb_ballOutpath = mb_ballAtDog = false;
			BallManager.staticscript_ballManager.DeactivateBall (_atDog);
		}
	}
}
