using UnityEngine;

/// <summary>
/// Scores of the ball-catch level's bonus targets.
/// </summary>
public class GameManagerDogCatch : MonoBehaviour
{
	public static GameManagerDogCatch staticscript_gameManagerDC;

	void Awake ()
	{
		staticscript_gameManagerDC = this;
	}

	public void ScoreGot (int _score)
	{
	}
}
