using UnityEngine;

/// <summary>
/// The gameplay HUD and screens: score, balls, goals, pause, level complete and failed.
/// </summary>
public class UIHandler : MonoBehaviour
{
	public static UIHandler Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void OnScoreIncrement (int _score, string _text)
	{
	}

	public void UpdateBallsCount (int _count)
	{
	}

	public void ShowCompletedMissionVal (int _done, int _total, e_LEVELSTATE _state, e_OBJECT_TYPE _objectType)
	{
	}

	public void ShowLevelComplete ()
	{
	}

	public void ShowLevelFailed ()
	{
	}

	public void OnButtonClick (string _btnName)
	{
	}
}
