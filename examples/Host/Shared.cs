using UnityEngine;

/// <summary>
/// Parts that several scenes hold: the services object and the store page.
/// </summary>
public static class Shared
{
	/// <summary>The services object (sound, ads, achievements, native dialogs, back key); every scene holds one, the game keeps one copy.</summary>
	public static GameObject Services ()
	{
		var go = Build.Obj ("Services");
		// SoundManager first: its Awake drops a second copy before the others wake.
		var sound = go.AddComponent<SoundManager> ();
		sound._BGSource = go.AddComponent<AudioSource> ();
		sound._FXSource = go.AddComponent<AudioSource> ();
		sound._BGClips = new[] { Clip ("MenuMusic") };
		sound._BoneClip = Clip ("Bone");
		sound._HitClip = Clip ("Hit");
		sound._DogClip = Clip ("Bark");
		sound._StarClips = new[] { Clip ("Star1"), Clip ("Star2"), Clip ("Star3") };
		go.AddComponent<AdsManager> ();
		go.AddComponent<AchievementsHandler> ();
		go.AddComponent<NativePopUp> ();
		go.AddComponent<BackButtonScript> ();
		return go;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>The store page (StorePageHandler with its texts and buttons), inactive, under the canvas.</summary>
	public static GameObject StorePage (Transform canvas)
	{
		GameObject page = Build.UI ("Store", canvas, false);
		Transform panel = Build.UI ("StorePanel", page.transform).transform;
		var fx = page.AddComponent<MenuPopUpEffects> ();
		fx.PopUpObjects = new[] { panel.gameObject };
		fx.megadiscount = Build.UI ("megadiscount", page.transform, false);
		var store = page.AddComponent<StorePageHandler> ();
		store._Shop1Count = Build.Text ("Shop1Count", panel);
		store._Shop2Count = Build.Text ("Shop2Count", panel);
		store._Shop3Count = Build.Text ("Shop3Count", panel);
		store._Shop4Count = Build.Text ("Shop4Count", panel);
		store._Shop5Count = Build.Text ("Shop5Count", panel);
		store._Shop6Count = Build.Text ("Shop6Count", panel);
		store.btn_LvlUnlock = Buy ("AllLevels", 2, panel);
		store.btn_CatUnlock = Buy ("AllDogs", 1, panel);
		store.btn_LvlCatUnlock = Buy ("AllLevelsAndDogs", 3, panel);
		Build.Button (Engine.ActiveScene == "Menu" ? "Home" : StaticVariables._backButtonString, panel, Back);
		return page;
	}

	/// <summary>An unlock button: the menu's page handler takes it; elsewhere it asks AdsManager at once.</summary>
	static GameObject Buy (string name, int inApp, Transform panel)
	{
		return Build.Button (name, panel, () => {
			if (StaticVariables.mCurrentScene == e_SCENE_STATE.Menu)
				MenuPageHandler.Instance.OnButtonClick (name);
			else
				AdsManager.Instance.RequestToInApp (inApp);
		}).gameObject;
	}

	/// <summary>The store's Home or Back: the scene's page handler closes the store.</summary>
	static void Back ()
	{
		string back = StaticVariables._backButtonString;
		if (StaticVariables.mCurrentScene == e_SCENE_STATE.Menu)
			MenuPageHandler.Instance.OnButtonClick (back);
		else if (StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection)
			LevelSelectionManager.Instance.OnButtonClick (back);
		else
			UIHandler.Instance.OnButtonClick (back);
	}
}
