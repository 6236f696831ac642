/*
 * Builds the dog-selection scene around one DogSelectionHandler, whose buttons each report their
 * own object name to the handler's OnButtonClick. The handler gets eight dogs, their names and
 * three stat arrays, all in the same index order. The level buttons and Back go to
 * LevelSelectionManager instead. The upgrade buttons are grouped into hats, glasses and ties under
 * a panel that starts at zero scale. The two iTween paths chain the x positions 5.3, 0 and -5.3,
 * and every dog starts at the first of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "DogSelection" scene: eight dog models with their accessories, the two slide paths,
/// DogSelectionHandler with its buttons, tabs and bars, the upgrades panel, the level buttons,
/// LevelSelectionManager and the store page.
/// </summary>
public static class DogSelectionLayout
{
	public static void Scene ()
	{
		Shared.Services ();
		Transform canvas = Build.UI ("Canvas", null).transform;
		var levels = Build.Obj ("LevelSelectionManager").AddComponent<LevelSelectionManager> ();
		levels._StorePage = Shared.StorePage (canvas);
		Path ("RightToCenter", new Vector3 (5.3f, 0, 0), Vector3.zero);
		Path ("CenterToLeft", Vector3.zero, new Vector3 (-5.3f, 0, 0));

		var h = Build.Obj ("DogSelectionHandler").AddComponent<DogSelectionHandler> ();
		// The object name doubles as the command string, so renaming a button changes what
		// OnButtonClick receives.
		Func<string, Transform, GameObject> button = (name, parent) => Build.Button (name, parent, () => h.OnButtonClick (name)).gameObject;
		h._Dogs = Enumerable.Range (1, 8).Select (n => Dog ("Dog" + n)).ToArray ();
		// The names are read back from the built objects, so index k names _Dogs[k].
		h._DogNamesString = h._Dogs.Select (d => d.name).ToArray ();
		// n runs from 1 to 8, so speed grows from 0.38 for Dog1 to 0.94 for Dog8, jump from 0.34
		// to 0.97, and attack from 0.3 to 1.0.
		h._DogSpeedValues = Enumerable.Range (1, 8).Select (n => 0.3f + 0.08f * n).ToArray ();
		h._DogJumpValues = Enumerable.Range (1, 8).Select (n => 0.25f + 0.09f * n).ToArray ();
		h._DogAttackValues = Enumerable.Range (1, 8).Select (n => 0.2f + 0.1f * n).ToArray ();

		h.btn_NextDog = button ("Next", canvas);
		h.btn_PrevDog = button ("Prev", canvas);
		h.btn_Play = button ("Play", canvas);
		h.btn_Buy = button ("Buy", canvas);
		Build.Text ("Price", h.btn_Buy.transform);
		h.btn_FBConnect = button ("Connect", canvas);
		h.g_UpgradeDog = Build.Text ("UpgradeDog", canvas, "Upgrade your dog").gameObject;
		// This button is wired straight to the method rather than through OnButtonClick.
		h.Watch_AVideo = Build.Button ("WatchVideo", canvas, h.Watch_a_VideoTounlockDino).gameObject;
		Build.Image ("VideoFill", h.Watch_AVideo.transform).fillAmount = 0;
		h._CoinCount = Build.Text ("Coins", canvas);
		// The tab buttons are stored as their Image components, not as objects.
		h._DogBtn = button ("Dog", canvas).GetComponent<Image> ();
		h._HatBtn = button ("Cap", canvas).GetComponent<Image> ();
		h._TieBtn = button ("Tie", canvas).GetComponent<Image> ();
		h._GlassBtn = button ("Glass", canvas).GetComponent<Image> ();

		GameObject title = Build.UI ("Title", canvas);
		h._DogName = Build.Text ("DogName", title.transform);
		h._AttackProperty = Build.Image ("Attack", title.transform);
		h._JumpProperty = Build.Image ("Jump", title.transform);
		h._SpeedProperty = Build.Image ("Speed", title.transform);

		GameObject panel = Build.UI ("Upgrades", canvas);
		// The panel stays invisible at zero scale while still active, so its UpgradesHandler runs
		// from the start.
		panel.transform.localScale = Vector3.zero;
		var up = h._UpgradeScript = panel.AddComponent<UpgradesHandler> ();
		up._UpgradeBase = panel;
		up._titleBase = title;
		Func<string, GameObject> group = name => Build.UI (name, panel.transform, false);
		up._HatParent = group ("Hats");
		up._GlassParent = group ("Glasses");
		up._TieParent = group ("Ties");
		up._Hats = Five (n => button ("Hat" + n, up._HatParent.transform));
		up._Glasses = Five (n => button ("Glass" + n, up._GlassParent.transform));
		up._Ties = Five (n => button ("Tie" + n, up._TieParent.transform));

		Transform list = Build.UI ("Levels", canvas).transform;
		// Copying n into a local per pass gives each lambda its own number, because a captured
		// for-loop variable would read as _iTotalLevel + 1 at click time.
		for (int n = 1; n <= StaticVariables._iTotalLevel; n++) {
			string level = "" + n;
			Build.Button (level, list, () => levels.OnButtonClick (level));
		}
		Build.Button ("Back", canvas, () => levels.OnButtonClick ("Back"));
	}

	/// <summary>A dog model on the right, with an Animator and five hidden hats, glasses and ties.</summary>
	static GameObject Dog (string name)
	{
		GameObject dog = Build.Obj (name, null, new Vector3 (5.3f, 0, 0));
		dog.AddComponent<Animator> ();
		var items = dog.AddComponent<MenuAnimationController> ();
		// Child names join dog, kind and number, for example "Dog3Hat2", and every item starts
		// hidden.
		Func<string, GameObject[]> five = kind => Five (n => {
			GameObject o = Build.Obj (name + kind + n, dog.transform);
			o.SetActive (false);
			return o;
		});
		items._Hats = five ("Hat");
		items._Glass = five ("Glass");
		items._Ties = five ("Tie");
		return dog;
	}

	static GameObject[] Five (Func<int, GameObject> make)
	{
		// Numbers are 1 to 5, so names such as "Hat1" to "Hat5" are 1-based.
		return Enumerable.Range (1, 5).Select (make).ToArray ();
	}

	static void Path (string name, params Vector3[] nodes)
	{
		// pathName equals the object name, and the nodes are copied into a new list.
		var path = Build.Obj (name).AddComponent<iTweenPath> ();
		path.pathName = name;
		path.nodes = new List<Vector3> (nodes);
	}
}
