/*
 * Plays the dog-selection scene by clicking its buttons, then checks the labels and buttons on
 * show, Image fill amounts and what the game writes to PlayerPrefs and static variables. Every
 * test starts with OpenWith, which writes a known set of owned dogs, accessories, coins and
 * unlocked levels before the scene opens, so no purchase from an earlier test carries over. Next
 * moves through the dogs one click at a time. Purchases the coins can't cover are expected to open
 * the store, and Back is expected to return to this scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The dog-selection scene as a player plays it: browse, buy dogs and accessories, watch videos,
/// choose a level, play and go back.
/// </summary>
public class DogSelectionTests : GameTest
{
	/// <summary>
	/// As the tests read it, the dogs string holds one character per dog, and owning Dog3 puts a
	/// '1' in the third place, so "10000000" owns only the first of eight dogs; the accessory
	/// strings work the same way, with "10000" after Hat1.
	/// </summary>
	static void OpenWith (string dogs = "10000000", int coins = 0, int levels = 1)
	{
		PlayerPrefs.SetString (StaticVariables._sUnlockedDogDetails, dogs);
		PlayerPrefs.SetString (StaticVariables._sDogCapUnlock, "00000");
		PlayerPrefs.SetString (StaticVariables._sDogGlassUnlock, "00000");
		PlayerPrefs.SetString (StaticVariables._sDogTieUnlock, "00000");
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, coins);
		PlayerPrefs.SetInt (StaticVariables._sUnlockedLevelsDetails, levels);
		Open ("DogSelection", 0.5f);
	}

	static float Fill (string name) { return Find (name).GetComponent<Image> ().fillAmount; }

	static void Next (int times = 1)
	{
		for (int i = 0; i < times; i++)
			Click ("Next", 3.5f);
	}

	[Fact]
	public void BrowseSlidesDogsAndShowsWhatEachOffers ()
	{
		StaticVariables._iCurrentLevel = 11;
		OpenWith (dogs: "10100000");
		Assert.Equal ("Dog1", TextOf ("DogName"));
		Assert.True (Shown ("Play") && Shown ("UpgradeDog"));
		Assert.False (Find ("Prev").GetComponent<Image> ().enabled);

		Next ();
		Assert.Equal ("Dog2", TextOf ("DogName"));
		Assert.True (Shown ("Connect") && !Shown ("Buy") && !Shown ("Play") && !Shown ("WatchVideo"));
		Next ();
		Assert.True (Shown ("Play"));
		// "10100000" owns Dog3, so it shows Play and becomes the current dog; Dog4 is not owned,
		// so it shows Buy and the current dog stays 3.
		Assert.Equal (3, StaticVariables._iCurrentDog);
		Next ();
		Assert.True (Shown ("Buy") && Shown ("WatchVideo") && !Shown ("UpgradeDog"));
		Assert.Equal ("3000", TextOf ("Price"));
		Assert.Equal (3, StaticVariables._iCurrentDog);
		Assert.Equal (0.6f, Fill ("Attack"), 3);

		// From Dog4, four more clicks reach Dog8, the last dog, where the Next image is disabled.
		Next (4);
		Assert.Equal ("Dog8", TextOf ("DogName"));
		Assert.False (Find ("Next").GetComponent<Image> ().enabled);
		Click ("Prev", 3.5f);
		Assert.Equal ("Dog7", TextOf ("DogName"));
		// After sliding back, only the dog on show is still active.
		Assert.Equal (new[] { "Dog7" }, Engine.Objects.Where (o => o.name.Length == 4 && o.name.StartsWith ("Dog") && o.activeSelf).Select (o => o.name));
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void BuyingADogChargesCoinsOrOpensTheStore ()
	{
		OpenWith (coins: 2500);
		// 2500 coins buy Dog3 and leave 500, so Dog3 costs 2000; Dog4 then costs 3000, which is
		// more than the coins, so the store opens and nothing is charged.
		Next (2);
		Click ("Buy");
		Assert.Equal (500, PlayerPrefs.GetInt (StaticVariables._sTotalCoins));
		Assert.Equal ("10100000", PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails));
		Assert.Equal (3, StaticVariables._iCurrentDog);
		Assert.True (Shown ("Play"));

		Next ();
		Click ("Buy");
		Assert.Equal (500, PlayerPrefs.GetInt (StaticVariables._sTotalCoins));
		Assert.Equal (e_MENUSTATE.Store, StaticVariables.mMenuState);
		Assert.True (StorePageHandler.Instance.gameObject.activeInHierarchy);
		Click ("Back");
		// The destroyed store handler tests as false under the stub's Unity null rule.
		Assert.False (StorePageHandler.Instance);
		Assert.Equal (e_MENUSTATE.DogSelection, StaticVariables.mMenuState);
		Assert.Equal ("DogSelection", Engine.ActiveScene);
	}

	[Fact]
	public void AccessoriesPreviewOnEveryDogAndAreBoughtWithCoins ()
	{
		OpenWith (coins: 600);
		Click ("Cap");
		Assert.True (Shown ("Hats") && !Shown ("Ties") && !Shown ("Next"));
		Click ("Hat2");
		// Previewing a hat shows it on all eight dogs.
		Assert.True (Enumerable.Range (1, 8).All (n => Find ("Dog" + n + "Hat2").activeSelf));
		Assert.True (Shown ("Buy") && !Shown ("Play"));
		Assert.Equal ("750", TextOf ("Price"));

		// With 600 coins, buying Hat1 leaves 100, so it costs 500, and it sets the first place of
		// the cap string; Hat2 at 750 then opens the store.
		Click ("Hat1");
		Click ("Buy");
		Assert.Equal (100, PlayerPrefs.GetInt (StaticVariables._sTotalCoins));
		Assert.Equal ("10000", PlayerPrefs.GetString (StaticVariables._sDogCapUnlock));
		Assert.Equal (1, StaticVariables._iCurrentDogHat);
		Assert.True (Shown ("Play") && !Find ("Dog1Hat2").activeSelf);

		Click ("Hat2");
		Click ("Buy");
		Assert.Equal (100, PlayerPrefs.GetInt (StaticVariables._sTotalCoins));
		Assert.Equal (e_MENUSTATE.Store, StaticVariables.mMenuState);
		Click ("Back");

		Click ("Tie");
		Assert.True (Shown ("Ties") && !Shown ("Hats"));
		Click ("Tie3");
		Assert.True (Find ("Dog5Tie3").activeSelf);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void WatchingThreeVideosOwnsTheDog ()
	{
		OpenWith ();
		Next (2);
		Click ("WatchVideo");
		// Each of the first two videos adds 0.35 to the fill, and the third unlocks Dog3, which is
		// two Next clicks from Dog1.
		Assert.Equal (0.35f, Fill ("VideoFill"), 3);
		Click ("WatchVideo");
		Assert.Equal (0.7f, Fill ("VideoFill"), 3);
		Click ("WatchVideo");
		Assert.Equal ("10100000", PlayerPrefs.GetString (StaticVariables._sUnlockedDogDetails));
		Assert.True (Shown ("Play") && !Shown ("WatchVideo") && !Shown ("Buy"));
	}

	[Fact]
	public void OnlyAnUnlockedLevelBecomesCurrent ()
	{
		OpenWith (levels: 3);
		Click ("3");
		Assert.Equal (3, StaticVariables._iCurrentLevel);
		// Level 4 is past the three unlocked levels, so the current level stays 3.
		Click ("4");
		Assert.Equal (3, StaticVariables._iCurrentLevel);
	}

	[Fact]
	public void PlayOpensTheLevelsSceneAndBackReturnsToTheMenu ()
	{
		OpenWith (levels: 2);
		Click ("2");
		Click ("Play", 0.3f);
		Assert.Equal ("LoadingScene", Engine.ActiveScene);
		// Play shows the loading scene first, and one more second of running brings up the level
		// scene.
		Engine.Run (1f);
		Assert.Equal ("BallThrow", Engine.ActiveScene);

		// After the scene is reopened, both the back key and the Back button lead to the menu.
		OpenWith ();
		BackKey ();
		Assert.Equal ("Menu", Engine.ActiveScene);
		Open ("DogSelection");
		Click ("Back");
		Assert.Equal ("Menu", Engine.ActiveScene);
		Assert.Empty (Engine.Exceptions);
	}
}
