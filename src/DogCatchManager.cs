using UnityEngine;

/// <summary>
/// Sends the catching dog to the catch point a ball is heading for.
/// </summary>
public class DogCatchManager : MonoBehaviour
{
	public static DogCatchManager staticscript_dogCatch;

	void Awake ()
	{
		staticscript_dogCatch = this;
	}

	public void BallPosition (string _hitName)
	{
	}
}
