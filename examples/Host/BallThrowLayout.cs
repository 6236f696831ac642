using System.Reflection;
using UnityEngine;

/// <summary>
/// The "BallThrow" scene: the gameplay frame with the nine ball-catch levels. The camera stays
/// behind the level's look-at point; each ball comes at the player along the middle of the screen,
/// a swipe sends it ahead to the catch points (Center, Left, Right, Top), where the dog runs.
/// A stone and a tin can fly at the camera in turn.
/// </summary>
public static class BallThrowLayout
{
	static readonly e_LEVELSTATE[] Kinds = { e_LEVELSTATE.Ball_Throw_DontMissBall, e_LEVELSTATE.Ball_Throw_HitBalls, e_LEVELSTATE.Ball_Throw_HitCountBall };

	/// <summary>The frame, and the collider on its camera that stones hit.</summary>
	public static void Scene ()
	{
		GameplayLayout.Scene (9, Level);
		Build.Box (Build.Obj ("CamCollider", Camera.main.transform), new Vector3 (2, 2, 1));
	}

	/// <summary>
	/// Level i: 3 + i balls; the goals take turns: miss none, hit the balls, catch 2 + i. The first
	/// (level 2) starts the ball tutorial.
	/// </summary>
	public static GameObject Level (int i)
	{
		var goal = GameplayLayout.Goal (Kinds [i % 3], 2 + i);
		goal._iTotalBalls = 3 + i;
		Transform t = GameplayLayout.Level ("BallLevel" + (i + 1), 0, goal).transform;
		if (i == 0)
			t.gameObject.AddComponent<InstructionTrigger> ().mTrigger = e_INSTrigger.BallThrow;
		t.Find ("Ground").tag = "Floor";
		Build.Obj ("DogLookAtPoistion_CAM", t, new Vector3 (0, 2, 4));

		var game = Build.Obj ("BallGame", t);
		var balls = game.AddComponent<BallManager> ();
		var stones = game.AddComponent<StoneManager> ();
		game.AddComponent<GameManagerDogCatch> ();
		var dogCatch = game.AddComponent<DogCatchManager> ();
		dogCatch.mt_catchPoints = new[] {
			Catch ("Center", t, new Vector3 (0, 2, 11), new Vector3 (4, 4, 2)), Catch ("Left", t, new Vector3 (-7, 5, 11), new Vector3 (10, 10, 2)),
			Catch ("Right", t, new Vector3 (7, 5, 11), new Vector3 (10, 10, 2)), Catch ("Top", t, new Vector3 (0, 7, 11), new Vector3 (4, 6, 2))
		};

		// The ball starts on the ground ahead and ends above the dog, on the camera's middle ray.
		var ball = Body ("Ball", t, new Vector3 (0, 0.53f, 6.94f), "PlayerBall", true);
		balls.mscript_ball = ball.AddComponent<BallInGame> ();
		balls.mscript_ball.mf_rayLength = 30;
		balls.mscript_ball.mv_velocity = new Vector3[4];
		balls.mscript_ball.mt_curveEnd = Ends ("BallEnd", t, new Vector3 (-0.3f, 3.66f, 0.68f), new Vector3 (0.3f, 3.66f, 0.68f), new Vector3 (0, 3.4f, 0.68f), new Vector3 (0, 3.9f, 0.68f));
		var curve = ball.AddComponent<BallCurve> ();
		curve.mAnimationCurves = new[] { Arc (0.5f), Arc (0), Arc (0.3f) };
		curve.mf_speedValue = 1;
		curve.mf_curveValueSpeed = 0.5f;

		var trail = Build.Obj ("FingerTrail", t).AddComponent<TrailRenderer> ();
		var swipe = Build.Obj ("SwipeInput", t).AddComponent<SwipeInputManager> ();
		swipe.mtrailRend_fingerTrail = trail;
		swipe._touchRaydistance = 50;
		foreach (string side in new[] { "Left", "Right", "Up" }) {
			TouchOutArea area = null;
			area = Build.Button ("Out" + side, t, () => area.BallOut (side)).gameObject.AddComponent<TouchOutArea> ();
		}

		// Two of the four ends are at the camera, two on the floor short of it.
		Transform[] ends = Ends ("StoneEnd", t, new Vector3 (0, 5, -2), new Vector3 (0.5f, 4.5f, -2), new Vector3 (1.5f, 0, 4), new Vector3 (-1.5f, 0, 4));
		stones.mscript_obstacles = new[] { Stone ("Stone", t, 2, ends), Stone ("TinCan", t, -2, ends) };

		var bonus = Build.Obj ("Bonus", t, new Vector3 (0, 2, 10));
		bonus.layer = 2;
		Build.Box (bonus, new Vector3 (2, 2, 0.5f), true);
		var handler = bonus.AddComponent<BonusHandler> ();
		handler.mi_bonusValueArray = new[] { 25, 50, 100, 500 };
		handler.msprite_alpha = bonus.AddComponent<SpriteRenderer> ();
		handler.mTextMesh_bonus = Build.Obj ("BonusValue", bonus.transform).AddComponent<TextMesh> ();
		handler.mpartSys_bonus = Build.Obj ("BonusParticle", t).AddComponent<ParticleSystem> ();
		bonus.SetActive (false);
		var bonusManager = game.AddComponent<DogCatchBonusManager> ();
		bonusManager.mg_bonus = bonus;
		bonusManager.mt_posiArray = new Transform[11];
		for (int s = 0; s < 11; s++)
			bonusManager.mt_posiArray [s] = Build.Obj ("BonusSpot" + s, t, new Vector3 (s * 0.2f - 1, 1.5f + s % 3 * 0.5f, 8 + s % 4 * 0.5f)).transform;
		return t.gameObject;
	}

	/// <summary>A catch point: a trigger the ball's forward ray hits, thick toward the player.</summary>
	static Transform Catch (string name, Transform parent, Vector3 at, Vector3 size)
	{
		var go = Build.Obj (name, parent, at);
		Build.Box (go, size, true);
		return go.transform;
	}

	static GameObject Body (string name, Transform parent, Vector3 at, string tag, bool trigger)
	{
		var go = Build.Obj (name, parent, at, tag);
		go.AddComponent<Rigidbody> ().useGravity = false;
		Build.Box (go, trigger ? Vector3.one : Vector3.one * 0.6f, trigger);
		go.SetActive (false);
		return go;
	}

	static StoneInGame Stone (string name, Transform parent, float x, Transform[] ends)
	{
		var go = Body (name, parent, new Vector3 (x, 1, 9), "StoneBall", false);
		var stone = go.AddComponent<StoneInGame> ();
		stone.mf_rayLength = 30;
		stone.mv_velocity = new Vector3[4];
		stone.mt_curveEnd = ends;
		var curve = go.AddComponent<StoneCurve> ();
		typeof (StoneCurve).GetField ("mAnimationCurves", BindingFlags.NonPublic | BindingFlags.Instance)
			.SetValue (curve, new[] { Arc (0.5f), Arc (0), Arc (1), Arc (2) });
		curve.mf_speedValue = 1;
		curve.mf_curveValueSpeed = 0.5f;
		go.AddComponent<StoneCollisionCheck> ();
		return stone;
	}

	static Transform[] Ends (string name, Transform parent, params Vector3[] at)
	{
		var ends = new Transform[at.Length];
		for (int i = 0; i < at.Length; i++)
			ends [i] = Build.Obj (name + i, parent, at [i]).transform;
		return ends;
	}

	/// <summary>0 at both ends, height in the middle.</summary>
	static AnimationCurve Arc (float height)
	{
		return new AnimationCurve (new Keyframe (0, 0), new Keyframe (0.5f, height), new Keyframe (1, 0));
	}
}
