using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The free-roam scenes (lawn, river, rural: one yard with props, coin, bone, food, AI car), and the
/// trampoline and hurdle scenes, which open with their goals only (no mechanics in the code).
/// </summary>
public static class FreeRoamLayout
{
	/// <summary>
	/// Six levels a scene; by index % 3: collect 2 bones (the coin counts as one); knock the chair
	/// and the books for a score of 40 in 60 s; bonus bones and a score of 50 in 30 s (never
	/// completes by goals). The river's first level (level 1) starts the free-roam tutorial.
	/// </summary>
	public static void Scene (string kind)
	{
		GameplayLayout.Scene (6, i => Level (kind, i));
	}

	static GameObject Level (string kind, int i)
	{
		LevelData data = i % 3 == 0 ? GameplayLayout.Level (kind + i, 0, GameplayLayout.Goal (e_LEVELSTATE.BoneCollections, 2))
			: i % 3 == 1 ? GameplayLayout.Level (kind + i, 60, GameplayLayout.Goal (e_LEVELSTATE.HitTarget, 0, (e_OBJECT_TYPE.Chair, 1), (e_OBJECT_TYPE.Books, 1)), GameplayLayout.Goal (e_LEVELSTATE.Score, 40))
			: GameplayLayout.Level (kind + i, 30, GameplayLayout.Goal (e_LEVELSTATE.BoneCollection_Bonus, 0), GameplayLayout.Goal (e_LEVELSTATE.Score, 50));
		var t = data.transform;
		if (kind == "FreeRoamRiver" && i == 0)
			data.gameObject.AddComponent<InstructionTrigger> ().mTrigger = e_INSTrigger.FreeRoam;
		Build.Text ("LevelHint", t, "Find the targets!").gameObject.AddComponent<TextFadeOut> ();

		var coin = Build.Obj ("Coin", t, new Vector3 (-3, 0.5f, 0), "Coin");
		Build.Box (coin, Vector3.one, true);
		coin.AddComponent<RotateGameobject> ()._fRotateSpeed = 90;
		var bone = Build.Obj ("Bone", t, new Vector3 (0, 0.5f, -3));
		Build.Box (bone, Vector3.one, true);
		bone.AddComponent<MeshRenderer> ();
		Build.Obj ("BoneFake", bone.transform).AddComponent<MeshRenderer> ();
		bone.AddComponent<BoneCollectionHandler> ()._goSparkle = Inactive ("Sparkle", t);
		var food = Build.Obj ("Food", t, new Vector3 (-6, 0.5f, -6));
		food.AddComponent<CheckChildrenEaten> ();
		Build.Obj ("Bite1", food.transform);
		Build.Obj ("Bite2", food.transform);
		// The books are a pile of two, each with a collider that is off until the pile is knocked.
		var books = Prop ("Books", e_OBJECT_TYPE.Books, t, new Vector3 (4, 0.5f, 0));
		books.GetComponent<ObjectID> ()._childrenObjects = new[] { Build.Obj ("Book1", books.transform, new Vector3 (0, 0.6f, 0)), Build.Obj ("Book2", books.transform, new Vector3 (0, 0.8f, 0)) };
		foreach (GameObject book in books.GetComponent<ObjectID> ()._childrenObjects)
			Build.Box (book, new Vector3 (0.8f, 0.2f, 0.8f)).enabled = false;
		data._ObjectsForMap = new[] { Prop ("Chair", e_OBJECT_TYPE.Chair, t, new Vector3 (0, 0.5f, 4)), books, coin, bone, food };

		var car = Build.Obj ("AICar", t, new Vector3 (10, 0.5f, 10), "AICARS");
		Build.Box (car, Vector3.one);
		var move = car.AddComponent<hoMove> ();
		move.waypoints.Add (new Vector3 (10, 0.5f, 10));
		move.waypoints.Add (new Vector3 (10, 0.5f, 14));
		move.speed = 2;
		car.AddComponent<AiCAr_Behaviour> ();
		Build.Obj ("Tyre", car.transform).AddComponent<TyreRotation> ();

		if (kind == "FreeRoamRiver") {
			var fish = Build.Obj ("Fish", t, new Vector3 (-12, -0.5f, 12)).AddComponent<Behaviour_AiFish> ();
			fish._lookSpeed = 2;
			fish._followSpeed = 16;
			fish._playerMovePointArray = new[] { Build.Obj ("FishPoint1", t, new Vector3 (-18, -0.5f, 12)), Build.Obj ("FishPoint2", t, new Vector3 (-12, -0.5f, 18)) };
		}
		if (kind == "FreeRoamRural")
			Build.Obj ("FloatingCamera", t, new Vector3 (0, 8, -10)).AddComponent<FlaotingCamara> ();
		return data.gameObject;
	}

	/// <summary>A prop: tag and ObjectID of its type, a solid box, a dust effect it shows when hit.</summary>
	static GameObject Prop (string tag, e_OBJECT_TYPE type, Transform level, Vector3 at)
	{
		var prop = Build.Obj (tag, level, at, tag);
		Build.Box (prop, Vector3.one);
		var id = prop.AddComponent<ObjectID> ();
		id.mObjectType = type;
		id.mg_Particle = Inactive ("Dust", prop.transform);
		return prop;
	}

	static GameObject Inactive (string name, Transform parent)
	{
		var go = Build.Obj (name, parent);
		go.SetActive (false);
		return go;
	}

	/// <summary>A scene of one goal, no mechanics; its first level may start a tutorial.</summary>
	public static void Plain (e_LEVELSTATE goal, e_INSTrigger? tutorial)
	{
		GameplayLayout.Scene (2, i => {
			var data = GameplayLayout.Level ("Level" + i, 0, GameplayLayout.Goal (goal, 5));
			if (i == 0 && tutorial != null)
				data.gameObject.AddComponent<InstructionTrigger> ().mTrigger = tutorial.Value;
			return data.gameObject;
		});
	}
}
