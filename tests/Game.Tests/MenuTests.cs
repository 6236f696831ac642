/*
 * These tests play the Menu scene through button clicks and back-key presses. They check the menu
 * state, PlayerPrefs, and the request lists kept by Billing, Ads and PlayGameServices. OpenMenu
 * marks today's bonus as claimed so that the daily-bonus popup does not cover the buttons; only
 * the bonus test seeds a streak. The run times passed to Open, Click and BackKey leave room for
 * the menu's slides and fades before each assert.
 */
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu scene as a player plays it: start, daily bonus, settings, store, exit, the services
/// buttons, Continue and Play.
/// </summary>
public class MenuTests : GameTest
{
	/// <summary>Opens the menu with today's bonus already claimed, and waits till it is in.</summary>
	static void OpenMenu ()
	{
		// Today's date plus claimed set to 1 means no bonus is available, as in the engine-rules
		// row.
		PlayerPrefs.SetString (DailyBonusScript._dailyBonusDate, DateTime.Today.ToString ());
		PlayerPrefs.SetInt (DailyBonusScript._dailyBonusClaimed, 1);
		Open ("Menu", 2.5f);
	}

	/// <summary>
	/// Music is on when the background audio source is playing.
	/// </summary>
	static bool Music { get { return SoundManager.Instance._BGSource.isPlaying; } }

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void StartSavesDefaultsSlidesMenuInAndFadesBlur (bool soundOff)
	{
		// The sound-off pref is written before the first open; music plays only when it is 0.
		PlayerPrefs.SetInt (SoundManager._sSoundOff, soundOff ? 1 : 0);
		Open ("Menu", 3.5f);

		// A fresh start writes these defaults: the first of the eight dog flags set, no ties
		// unlocked, and level 1.
		Assert.Equal ("10000000", PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails));
		Assert.Equal ("00000", PlayerPrefs.GetString (StaticVariables._sDogTieUnlock));
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails));
		Assert.True (PlayerPrefs.HasKey (StaticVariables._sTotalCoins));
		Assert.Equal (e_MENUSTATE.Menu, StaticVariables.mMenuState);
		Assert.Equal (!soundOff, Music);
		// Within 3.5 seconds the blur's alpha settles at 0.6, compared to three decimals.
		Assert.Equal (0.6f, Find ("Blur").GetComponent<Image> ().color.a, 3);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void DailyBonusOfTheThirdDayPays1500OnceADay ()
	{
		// A claim yesterday with a count of 2 makes today day 3. That day's bonus is 1500, shown
		// by Day3Lit.
		PlayerPrefs.SetString (DailyBonusScript._dailyBonusDate, DateTime.Today.AddDays (-1).ToString ());
		PlayerPrefs.SetInt (DailyBonusScript._dailyBonusClaimed, 1);
		PlayerPrefs.SetInt (DailyBonusScript._dailyBonusDaysCount, 2);
		Open ("Menu", 1.05f);
		BackKey (0.95f);	// ignored while the popup opens
		Assert.False (Shown ("ExitPage"));
		Assert.True (Shown ("DailyBonus") && Shown ("Day3Lit") && !Shown ("Day2Lit"));
		Assert.Contains ("1500", TextOf ("BonusText"));

		Click ("Claim", 1.5f);
		Assert.False (Shown ("DailyBonus"));
		// The coins start at 0 here, so the total equals the bonus.
		Assert.Equal (1500, PlayerPrefs.GetInt (StaticVariables._sTotalCoins));

		// Reopening on the same day shows no popup.
		Open ("Menu", 2f);
		Assert.False (Shown ("DailyBonus"));
	}

	[Fact]
	public void SettingsTogglesCreditsAndSoundAndBackKeyReturns ()
	{
		OpenMenu ();
		Click ("Settings", 1.5f);
		Assert.Equal (e_MENUSTATE.Settings, StaticVariables.mMenuState);
		Click ("Credits", 0.1f);
		Assert.True (Shown ("CreditsPanel") && !Shown ("SettingsPanel"));
		// The second Credits click returns to the settings panel.
		Click ("Credits", 0.1f);
		Click ("Sounds", 0.5f);
		Assert.False (Music);
		Assert.Equal (1, PlayerPrefs.GetInt (SoundManager._sSoundOff));
		Click ("Sounds", 0.5f);
		Assert.True (Music);

		// The back key leaves settings and restores the Menu state.
		BackKey (2.5f);
		Assert.False (Shown ("SettingsPage"));
		Assert.Equal (e_MENUSTATE.Menu, StaticVariables.mMenuState);
	}

	[Fact]
	public void StoreUnpaidChangesNothingPaidUnlocksAndCloses ()
	{
		OpenMenu ();
		Click ("Store", 1.5f);
		Assert.Equal ("50000", TextOf ("Shop6Count"));
		// The list is cleared first so that exactly the three clicks below are counted.
		Billing.Requests.Clear ();
		Click ("AllLevels", 0.1f);
		Click ("AllDogs", 0.1f);
		Click ("AllLevelsAndDogs", 0.1f);
		// All three purchases are requested, but without a paid answer nothing unlocks and the
		// store stays open.
		Assert.Equal (3, Billing.Requests.Count);
		Assert.Equal ("10000000", PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails));
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails));
		Assert.Equal (e_MENUSTATE.Store, StaticVariables.mMenuState);

		// After a paid answer, AllDogs sets all eight dog flags, leaves levels at 1 and closes the
		// store.
		Billing.AnswerPaidForTests (true);
		Click ("AllDogs", 2.5f);
		Assert.Equal ("11111111", PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails));
		Assert.Equal (1, PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails));
		Assert.False (Shown ("StorePanel"));
		Assert.Equal (e_MENUSTATE.Menu, StaticVariables.mMenuState);

		Click ("Store", 1.5f);
		// The store then hides the purchase already owned and keeps the other two.
		Assert.True (Shown ("AllLevels") && !Shown ("AllDogs") && Shown ("AllLevelsAndDogs"));
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void BackKeyOpensExitPagePlayClosesItExitQuits ()
	{
		OpenMenu ();
		BackKey ();
		Assert.True (Shown ("ExitPage"));
		Click ("Play");
		Assert.False (Shown ("ExitPage"));
		Assert.Equal ("Menu", Engine.ActiveScene);
		// The first press opens the exit page and the second closes it. The third reopens it for
		// Exit to quit.
		BackKey ();
		BackKey ();
		Assert.False (Shown ("ExitPage"));
		BackKey ();
		Click ("Exit");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void ServiceButtonsAskTheStandInsAndGiveTheMenuBack ()
	{
		OpenMenu ();
		// Only the three PlayGameServices buttons add to that list, in click order; MoreGames goes
		// to Ads.
		PlayGameServices.Requests.Clear ();
		foreach (string button in new[] { "MoreGames", "LeaderBoard", "Achievements", "SignIn" })
			Click (button, 0.5f);
		Assert.Equal ("ShowMoreGames()", Ads.Requests.Last ());
		Assert.Equal (new[] { "showLeaderboards()", "showAchievements()", "authenticate()" }, PlayGameServices.Requests);
		Assert.Equal ("Sign In", TextOf ("SignInLabel"));
		Assert.Equal (e_MENUSTATE.Menu, StaticVariables.mMenuState);

		Click ("Settings", 1.5f);
		Click ("PROMO", 0.5f);
		Assert.Equal (e_MENUSTATE.Settings, StaticVariables.mMenuState);
	}

	[Fact]
	public void ContinueAsksForBothOnceThenShowsPlay ()
	{
		OpenMenu ();
		Image image = Find ("Continue").GetComponent<Image> ();
		Assert.Equal ("Continue", image.sprite.name);
		Billing.Requests.Clear ();
		Click ("Continue", 0.1f);
		// A second click sends no new request, because the sprite has already switched to Play.
		Click ("Continue", 0.1f);
		Assert.Equal (new[] { "unlock_all_levels_and_dogs" }, Billing.Requests);
		Assert.Equal ("Play", image.sprite.name);
	}

	[Fact]
	public void PlayOpensDogSelectionAndBackKeepsOneServicesObject ()
	{
		OpenMenu ();
		Click ("Play", 0.3f);
		Assert.Equal ("LoadingScene", Engine.ActiveScene);
		// A back press during loading raises no exception and does not stop DogSelection from
		// loading.
		BackKey (0.1f);
		Assert.Empty (Engine.Exceptions);
		Engine.Run (1f);
		Assert.Equal ("DogSelection", Engine.ActiveScene);

		BackKey (3f);
		Assert.Equal ("Menu", Engine.ActiveScene);
		// After returning to the menu, exactly one object carries BackButtonScript, so coming back
		// adds no copy.
		Assert.Single (Engine.Objects, o => o.GetComponent<BackButtonScript> ());
		BackKey ();
		Assert.True (Shown ("ExitPage"));
	}
}
