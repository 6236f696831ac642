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

	void Awake ()
	{
		staticscript_ballManager = this;
	}

	public void ActivateBall ()
	{
	}

	public void BallCurveToPlayer (Vector3 _endPosi)
	{
	}

	public void BallThrowToPlayer (Vector3 _targetPosi)
	{
	}

	public void BallCurveMovement (Vector3 _outPosi)
	{
	}

	public IEnumerator BallOutArea (float _delay, string _side)
	{
		yield return new WaitForSeconds (_delay);
	}
}
