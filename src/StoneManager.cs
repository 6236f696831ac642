using UnityEngine;

/// <summary>
/// Throws stones and tin cans at the player in turn.
/// </summary>
public class StoneManager : MonoBehaviour
{
	public static StoneManager staticscript_stoneManager;

	public bool mb_ballOut;

	void Awake ()
	{
		staticscript_stoneManager = this;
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

	public void DeactivateStone ()
	{
	}

	public void ChangeObstacle ()
	{
	}
}
