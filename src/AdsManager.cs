using System.Collections;
using UnityEngine;
using Prime31;

/// <summary>
/// Asks the ad, billing and game-services stand-ins for what the pages need.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	/// <summary>Billing products by RequestToInApp number: 1 all dogs, 2 all levels, 3 both.</summary>
	public string[] _InAppIds = { "", "unlock_all_dogs", "unlock_all_levels", "unlock_all_levels_and_dogs" };

	void Awake ()
	{
		Instance = this;
	}

	public void RequestToShowAds (ADS_STATE _state, float _delay)
	{
		StartCoroutine (ShowAds (_state, _delay));
	}

	IEnumerator ShowAds (ADS_STATE _state, float _delay)
	{
		yield return new WaitForSeconds (_delay);
		Ads.Show (_state.ToString ());
	}

	/// <summary>Asks the billing for product _id; only a paid answer unlocks.</summary>
	public void RequestToInApp (int _id)
	{
		Billing.Purchase (_InAppIds [_id], _bPaid => {
			if (_bPaid)
				OnInAppPaid (_id);
		});
	}

	void OnInAppPaid (int _id)
	{
		if (_id != 2) {
			PlayerPrefs.SetString (StaticVariables._sUnlockedDogDetails, "11111111");
			if (DogSelectionHandler.Instance)
				DogSelectionHandler.Instance.unlockalldogsresult ();
		}
		if (_id != 1)
			PlayerPrefs.SetInt (StaticVariables._sUnlockedLevelsDetails, StaticVariables._iTotalLevel);
		// The store page clears Instance while it is shut.
		if (StorePageHandler.Instance)
			StorePageHandler.Instance.CheckForButtonEnable ();
	}

	public void RequestToMoreGames ()
	{
		Ads.ShowMoreGames ();
	}

	public void RequestToShowLeaderBoard ()
	{
		PlayGameServices.showLeaderboards ();
	}

	public void RequestToShowAchievements ()
	{
		PlayGameServices.showAchievements ();
	}

	/// <summary>Signs out when signed in (the menu's label goes back to Sign In), else asks to sign in.</summary>
	public void RequestToSignInOut ()
	{
		if (PlayGameServices.isSignedIn ()) {
			PlayGameServices.signOut ();
			MenuPageHandler.Instance.ChangeToSignOut ();
		} else
			PlayGameServices.authenticate ();
	}

	public void RequestToAuthenticatePlayer ()
	{
		PlayGameServices.authenticate ();
	}
}
