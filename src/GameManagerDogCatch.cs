using UnityEngine;

/// <summary>
/// Scores of the ball-catch level: catches and bonus targets.
/// </summary>
public class GameManagerDogCatch : MonoBehaviour
{
	public static GameManagerDogCatch staticscript_gameManagerDC;

	void Awake ()
	{
		staticscript_gameManagerDC = this;
	}

	/// <summary>
	/// Shows the points and counts them for the level's score goal.
	/// </summary>
	public void ScoreGot (int _score)
	{
		UIHandler.Instance.OnScoreIncrement (_score, string.Empty);
		LevelData.Instance.OnScoreIncrement (_score);
	}
}
