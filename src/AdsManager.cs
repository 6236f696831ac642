using UnityEngine;

/// <summary>
/// Asks the ad, billing and game-services stand-ins for what the pages need.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void RequestToShowAds (ADS_STATE _state, float _delay)
	{
	}

	public void RequestToInApp (int _id)
	{
	}

	public void RequestToMoreGames ()
	{
	}

	public void RequestToShowLeaderBoard ()
	{
	}

	public void RequestToShowAchievements ()
	{
	}

	public void RequestToSignInOut ()
	{
	}

	public void RequestToAuthenticatePlayer ()
	{
	}
}
