using UnityEngine;

/// <summary>
/// Throws stones and tin cans at the player in turn.
/// </summary>
public class StoneManager : MonoBehaviour
{
	public static StoneManager staticscript_stoneManager;

	public bool mb_ballOut;

	/// <summary>
	/// The obstacles, thrown in turn; ChangeObstacle moves on to the next.
	/// </summary>
	public StoneInGame[] mscript_obstacles;
	/// <summary>
	/// Seconds before each throw, and again before the obstacle leaves its start.
	/// </summary>
	public float mf_throwDelay = 1;

	int mi_current;
	Vector3[] mv_startPosi;

	void Awake ()
	{
		staticscript_stoneManager = this;
	}

	void Start ()
	{
		mv_startPosi = new Vector3[mscript_obstacles.Length];
		for (int i = 0; i < mscript_obstacles.Length; i++)
			mv_startPosi [i] = mscript_obstacles [i].transform.position;
		Invoke ("ThrowObstacle", mf_throwDelay);
	}

	/// <summary>
	/// The swipe sets only BallManager's out flag; this one follows it.
	/// </summary>
	void Update ()
	{
		mb_ballOut = BallManager.staticscript_ballManager.mb_ballOut;
	}

	void ThrowObstacle ()
	{
		StartCoroutine (mscript_obstacles [mi_current].BallCallDelay (mf_throwDelay, Random.Range (0, 4)));
	}

	public void ActivateBall ()
	{
		mscript_obstacles [mi_current].gameObject.SetActive (true);
	}

	public void BallCurveToPlayer (Vector3 _endPosi)
	{
		mscript_obstacles [mi_current].GetComponent<StoneCurve> ().InitializeBall (_endPosi, "BALLINGAME");
	}

	public void BallThrowToPlayer (Vector3 _targetPosi)
	{
		mscript_obstacles [mi_current].GetComponent<StoneCurve> ().InitializeBall (_targetPosi, "DOG");
	}

	public void BallCurveMovement (Vector3 _outPosi)
	{
		mscript_obstacles [mi_current].GetComponent<StoneCurve> ().InitializeBall (_outPosi, "MISS");
	}

	/// <summary>
	/// Puts the obstacle in play back, hidden at its start, and throws the next after the delay.
	/// </summary>
	public void DeactivateStone ()
	{
		StoneInGame _stone = mscript_obstacles [mi_current];
		_stone.GetComponent<StoneCurve> ().ResetValues ();
		_stone.ZeroVelocity ();
		_stone.mb_ballTouched = _stone.mb_CallDogPosi = false;
		_stone.gameObject.SetActive (false);
		_stone.transform.position = mv_startPosi [mi_current];
		Invoke ("ThrowObstacle", mf_throwDelay);
	}

	public void ChangeObstacle ()
	{
		mi_current = (mi_current + 1) % mscript_obstacles.Length;
	}
}
