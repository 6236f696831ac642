/*
 * Builds the menu scene around one MenuPageHandler that receives button names through Press. The
 * settings, exit and daily bonus pages, and the shared store page, start inactive and each
 * reference one shared, inactive megadiscount object. The loading scene holds only the services
 * and a LoadingScene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "Menu" scene (menu page, settings, store, exit and daily bonus pages, menu dog and camera)
/// and the "LoadingScene".
/// </summary>
public static class MenuLayout
{
	public static void Menu ()
	{
		Shared.Services ();
		GameObject handler = Build.Obj ("MenuPageHandler");
		handler.AddComponent<DailyBonusScript> ();
		var h = handler.AddComponent<MenuPageHandler> ();
		Transform canvas = Build.UI ("Canvas", null).transform;
		// This single object is handed to every popup and to the store page's effects.
		GameObject mega = Build.UI ("megadiscount", canvas, false);

		// The menu page: two sliding panels and the Play button.
		GameObject page = h._gMenuPage = Build.UI ("MenuPage", canvas);
		var anim = page.AddComponent<MenuUIAnimation> ();
		anim.mb_playbtn = true;
		anim.enum_stateUI = e_MENUSTATE.Menu;
		// Press returns the button's object, so the Play button can take a second component.
		anim.mg_playbtn = Press ("Play", page.transform, h);
		anim.mg_playbtn.AddComponent<BuyUnlockAnimation> ();
		// The panels start at y 500 and -500.
		SlideUI top = Slide ("TopPanel", page, 500), bottom = Slide ("BottomPanel", page, -500);
		anim.mscript_SlideArray = new[] { top, bottom };
		// These targets pair by index with mscript_SlideArray: top goes to y 300 and bottom to
		// -300.
		anim.mv_uiMovePosition = new[] { new Vector3 (0, 300), new Vector3 (0, -300) };
		foreach (string name in new[] { "Settings", "Store", "MoreGames", "LeaderBoard", "Achievements" })
			Press (name, top.transform, h);
		h._SignInBtn = Press ("SignIn", top.transform, h);
		Build.Text ("SignInLabel", h._SignInBtn.transform);
		// These two request numbers go straight to AdsManager as they are, bypassing the handler.
		Build.Button ("UnlockAllDogs", bottom.transform, () => AdsManager.Instance.RequestToInApp (1)).gameObject.AddComponent<BuyUnlockAnimation> ();
		Build.Button ("UnlockAllLevels", bottom.transform, () => AdsManager.Instance.RequestToInApp (2)).gameObject.AddComponent<BuyUnlockAnimation> ();
		// cont is declared first so that the lambda can reach the component added on the next
		// line; it is assigned before any click can happen.
		Check_PlayContinue cont = null;
		cont = Build.Button ("Continue", bottom.transform, () => cont.Continue_btn ()).gameObject.AddComponent<Check_PlayContinue> ();
		// These sprites carry only a name.
		cont._Play = new Sprite { name = "Play" };
		cont._Continue = new Sprite { name = "Continue" };
		h._gMenuPageHover = Build.UI ("MenuHover", canvas);
		h._gMenuPageDogCamera = Build.Obj ("MenuDogCamera");
		Build.Obj ("MenuDog", null, new Vector3 (-6, 0, 0)).AddComponent<MenuDogHandler> ();
		var cam = Build.Obj ("MenuCamera").AddComponent<MenuCameraHandler> ();
		cam._pos = Build.Obj ("MenuCameraPos", null, new Vector3 (0, 1, -5)).transform;
		cam._BlurImg = Build.Image ("Blur", canvas);
		// Alpha 0 makes the blur start fully transparent.
		cam._BlurImg.color = new Color (1, 1, 1, 0);

		// Settings page: settings or credits, toggled by Credits.
		Transform panel = Popup ("SettingsPage", canvas, mega, out h._gSettings);
		var settings = h._gSettings.AddComponent<SettingsPage> ();
		settings._Settings = Build.UI ("SettingsPanel", panel);
		settings._Credits = Build.UI ("CreditsPanel", panel);
		Build.Text ("CreditsText", settings._Credits.transform, "Credits");
		Press ("Sounds", settings._Settings.transform, h);
		Press ("PROMO", settings._Settings.transform, h);
		// Credits calls SettingsPage directly, while the other buttons go through the handler.
		Build.Button ("Credits", panel, settings.OnCreditsButtonClick);
		Press ("Home", panel, h);

		h._gStore = Shared.StorePage (canvas);
		// This overrides the megadiscount the shared store page holds with this scene's object.
		h._gStore.GetComponent<MenuPopUpEffects> ().megadiscount = mega;

		panel = Popup ("ExitPage", canvas, mega, out h._gExitGame);
		Press ("Exit", panel, h);
		Press ("Play", panel, h);

		// Daily bonus popup: five days, each lit by its child.
		panel = Popup ("DailyBonus", canvas, mega, out h._DailyBonus);
		var bonus = h._DailyBonus.AddComponent<DailyBonusUIHandler> ();
		bonus._TodayButton = new Image[5];
		for (int i = 0; i < 5; i++) {
			bonus._TodayButton [i] = Build.Image ("Day" + (i + 1), panel);
			// Each day image gets a "Lit" child, for example "Day3Lit" under "Day3".
			Build.UI ("Day" + (i + 1) + "Lit", bonus._TodayButton [i].transform);
		}
		bonus._ClaimBonusTimer = Build.Text ("BonusText", panel);
		Build.Button ("Claim", panel, bonus.OnClaimClick);
	}

	public static void Loading ()
	{
		Shared.Services ();
		Build.Obj ("Loading").AddComponent<LoadingScene> ();
	}

	/// <summary>A button wired to MenuPageHandler.OnButtonClick with its name.</summary>
	static GameObject Press (string name, Transform parent, MenuPageHandler h)
	{
		// The button's name is the string OnButtonClick receives.
		return Build.Button (name, parent, () => h.OnButtonClick (name)).gameObject;
	}

	/// <summary>A panel that slides in from y to its place on the menu.</summary>
	static SlideUI Slide (string name, GameObject page, float y)
	{
		GameObject go = Build.UI (name, page.transform);
		// Sets the panel's starting anchored position, which is (0, y).
		go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, y);
		return go.AddComponent<SlideUI> ();
	}

	/// <summary>An inactive popup page with MenuPopUpEffects; returns its panel, which pops in.</summary>
	static Transform Popup (string name, Transform canvas, GameObject mega, out GameObject page)
	{
		// page receives the inactive root; the caller adds its buttons to the returned child
		// panel.
		page = Build.UI (name, canvas, false);
		Transform panel = Build.UI (name + "Panel", page.transform).transform;
		var fx = page.AddComponent<MenuPopUpEffects> ();
		fx.PopUpObjects = new[] { panel.gameObject };
		fx.megadiscount = mega;
		return panel;
	}
}
