using System.Collections;
using UnityEngine;

/// <summary>
/// Throws the level's balls one at a time and tells where each ends.
/// </summary>
public class BallManager : MonoBehaviour
{
	public static BallManager staticscript_ballManager;

	public int mi_numberOfBalls;
	public bool mb_ballOut;

	public BallInGame mscript_ball;
	/// <summary>
	/// Seconds the ball waits at its start before each throw.
	/// </summary>
	public float mf_throwDelay = 1;

	Vector3 mv_startPosi;

	void Awake ()
	{
		staticscript_ballManager = this;
	}

	void Start ()
	{
		mv_startPosi = mscript_ball.transform.position;
		StartCoroutine (mscript_ball.BallCallDelay (mf_throwDelay, Random.Range (0, 4)));
	}

	/// <summary>
	/// Shows the ball at its start for its next throw.
	/// </summary>
	public void ActivateBall ()
	{
		mb_ballOut = false;
		mscript_ball.transform.position = mv_startPosi;
		mscript_ball.gameObject.SetActive (true);
	}

	/// <summary>
	/// The throw: one ball fewer is left, and the ball curves to the player, unless a swipe took
	/// it while it waited at its start.
	/// </summary>
	public void BallCurveToPlayer (Vector3 _endPosi)
	{
		mi_numberOfBalls--;
		UIHandler.Instance.UpdateBallsCount (mi_numberOfBalls);
		if (!mscript_ball.mb_ballTouched)
			mscript_ball.GetComponent<BallCurve> ().InitializeBall (_endPosi, "BALLINGAME");
	}

	/// <summary>
	/// The swiped ball flies to the catch point where the dog waits.
	/// </summary>
	public void BallThrowToPlayer (Vector3 _targetPosi)
	{
		mscript_ball.GetComponent<BallCurve> ().InitializeBall (_targetPosi, "DOG");
	}

	public void BallCurveMovement (Vector3 _outPosi)
	{
		mscript_ball.GetComponent<BallCurve> ().InitializeBall (_outPosi, "MISS");
	}

	/// <summary>
	/// Sends the thrown or swiped ball out to that side (Left, Right or Up), even when it was
	/// already flying to the dog.
	/// </summary>
	public IEnumerator BallOutArea (float _delay, string _side)
	{
		yield return new WaitForSeconds (_delay);
		if (mscript_ball.mb_ballTouched || mscript_ball.GetComponent<BallCurve> ().mb_ballInCurve) {
			mb_ballOut = true;
			Vector3 _dir = _side == "Left" ? -Vector3.right : _side == "Right" ? Vector3.right : Vector3.up;
			BallCurveMovement (mscript_ball.transform.position + _dir * 10);
		}
	}

	/// <summary>
	/// The ball's path ended: at the dog it is caught (ball goal, score), else missed (the level
	/// fails where no ball may be missed); then the next ball comes, or after the last the level
	/// completes, unless a catch goal is left short, which fails it.
	/// </summary>
	public void DeactivateBall (bool _caught)
	{
		mscript_ball.gameObject.SetActive (false);
		mscript_ball.mb_ballTouched = mscript_ball.mb_CallDogPosi = false;
		if (_caught) {
			StaticVariablesZenraro.enum_dogCatchState = e_dogCatch_State.Catching;
			LevelData.Instance.OnCollectingBall ();
			GameManagerDogCatch.staticscript_gameManagerDC.ScoreGot (10);
		} else if (StaticVariables._bIsHitAllBallGamePlay) {
			UIHandler.Instance.ShowLevelFailed ();
		}
		if (mi_numberOfBalls > 0)
			StartCoroutine (mscript_ball.BallCallDelay (mf_throwDelay, Random.Range (0, 4)));
		else if (LevelData.Instance._targetsList.Exists (_target => _target.mState == e_LEVELSTATE.Ball_Throw_HitCountBall))
			UIHandler.Instance.ShowLevelFailed ();
		else
			UIHandler.Instance.ShowLevelComplete ();
	}
}
