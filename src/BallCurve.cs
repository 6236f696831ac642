using UnityEngine;

/// <summary>
/// On the ball: moves it along its curve until a swipe takes it.
/// </summary>
public class BallCurve : MonoBehaviour
{
	public bool mb_ballInCurve;
}
