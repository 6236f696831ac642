using UnityEngine;

/// <summary>
/// "TileLevelScene": the gameplay frame with tile dogs (each with its own following camera) and
/// two level layouts (levels 6 and 11; later tile levels take the last): tiles over the water,
/// a crate, a high-jump gap, a switch crate that starts the platform beyond it, and the end point,
/// with more moving platforms to the side; each starts its tutorial, the second adds a watcher.
/// </summary>
public static class TileLayout
{
	static Texture On = new Texture (), Off = new Texture ();

	public static void Scene ()
	{
		LevelManager lm = GameplayLayout.Scene (2, Level);
		foreach (GameObject dog in lm._Dogs) {
			dog.AddComponent<WaterTileCollisionDetectionManager> ();
			dog.AddComponent<WaterTileDogCharacterControl> ();
			Build.Obj ("TileCamera", dog.transform).AddComponent<WaterTileDogCameraControl> ().mt_target = dog.transform;
		}
	}

	static GameObject Level (int i)
	{
		Transform level = GameplayLayout.Level ("TileLevel" + (i + 1), 0, GameplayLayout.Goal (e_LEVELSTATE.WaterTile, 1)).transform;
		// The frame's ground is the start tile.
		level.Find ("Ground").GetComponent<BoxCollider> ().size = new Vector3 (2, 1, 2);
		Build.Box (Build.Obj ("W_Plane", level, new Vector3 (0, -0.3f, 0)), new Vector3 (80, 0.1f, 80), true);
		Build.Box (Build.Obj ("UnderWater", level, new Vector3 (0, -2, 0), "UnderWater"), new Vector3 (80, 1, 80), true);
		Tile ("Tile1", level, new Vector3 (0, -0.25f, 3));
		var crate = Tile ("Crate", level, new Vector3 (0, -0.25f, 6)).AddComponent<PlatformEffectInGame> ();
		crate.mf_shakeValue = -0.35f;
		crate.mf_speed = 0.1f;
		Tile ("Tile2", level, new Vector3 (0, -0.25f, 10.7f));
		// The switch crate (z 13.7) starts the platform (16.7) going to 20.7 and back, a tap short of the end point.
		Mover ("Switch", level, new Vector3 (0, -0.25f, 16.7f), PlatFormManger.e_PlatfromType.H_Platform, false, true).mv_addMoveValues = new Vector3 (0, 0, 4);
		Build.Box (Build.Obj ("EndPoint", Tile ("Tile3", level, new Vector3 (0, -0.25f, 23.7f)).transform, new Vector3 (0, 0.75f, 0)), Vector3.one, true);
		level.gameObject.AddComponent<InstructionTrigger> ().mTrigger = i == 0 ? e_INSTrigger.WaterTile : e_INSTrigger.WaterTileWatcher;

		Mover ("H", level, new Vector3 (-8, -0.25f, 0), PlatFormManger.e_PlatfromType.H_Platform, true, false);
		Mover ("L", level, new Vector3 (-16, -0.25f, 0), PlatFormManger.e_PlatfromType.L_Platform, true, false);
		Mover ("Z", level, new Vector3 (-24, -0.25f, 0), PlatFormManger.e_PlatfromType.Z_Platform, true, false);
		Mover ("Once", level, new Vector3 (8, -0.25f, 0), PlatFormManger.e_PlatfromType.L_Platform, false, false);
		if (i == 1)
			Build.Obj ("Watcher", level, new Vector3 (0, 0, 18)).AddComponent<LevelCharacterRotationHandler> ();
		return level.gameObject;
	}

	/// <summary>A tile to stand on, tagged Platform, with a trigger above it that carries the dog.</summary>
	static GameObject Tile (string name, Transform parent, Vector3 position)
	{
		var tile = Build.Obj (name, parent, position, "Platform");
		Build.Box (tile, new Vector3 (2, 0.5f, 2));
		Build.Box (tile, new Vector3 (2, 1.5f, 2), true);
		return tile;
	}

	/// <summary>A moving platform, its button (a tile) 3 behind it, and on a triggered one the trigger two levels below the manager.</summary>
	static PlatFormManger Mover (string name, Transform parent, Vector3 position, PlatFormManger.e_PlatfromType type, bool onStart, bool trigLoop)
	{
		var m = Build.Obj (name, parent, position).AddComponent<PlatFormManger> ();
		m.enum_platformType = type;
		m.mb_OnStart = onStart;
		m.mb_trigLoop = trigLoop;
		m.mv_addMoveValues = new Vector3 (2, 0, 2);
		m.mf_speed = 2;
		m.mg_platform = Tile ("Platform", m.transform, Vector3.zero);
		var button = Tile ("Button", m.transform, new Vector3 (0, 0, -3));
		m.mesh_button = button.AddComponent<MeshRenderer> ();
		m.mtexture_on = On;
		m.mtexture_off = Off;
		if (!onStart)
			Build.Box (Build.Obj ("ButtonTrigger", button.transform, new Vector3 (0, 0.75f, 0)), Vector3.one, true).gameObject.AddComponent<PlatformActivate> ();
		return m;
	}
}
