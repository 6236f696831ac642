/*
 * These tests drive the lawn and river scenes. Play sets the current level static and then opens
 * the scene, and Move walks the Player-tagged dog frame by frame so that triggers and collisions
 * fire as in play. Move offsets are relative to where the dog stands, so positions add up across
 * calls. Each test checks UI texts, PlayerPrefs, the StaticVariables game state and
 * Engine.Exceptions.
 */
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityStandardAssets.Cameras;
using Xunit;

/// <summary>
/// Gameplay: level set-up, goals, level complete and failed, pause, free roam, tutorial.
/// Free-roam yard (each level layout has its own, so props are found among the active objects): chair (0, 4), books (4, 0), coin (-3, 0), bone (0, -3), car on x 10, z 10..14.
/// </summary>
public class GameplayTests : GameTest
{
	/// <summary>
	/// The dog is looked up by tag on every access, so it finds the spawned clone.
	/// </summary>
	static GameObject Dog { get { return GameObject.FindGameObjectWithTag ("Player"); } }

	static void Play (int level, string scene)
	{
		// The level must be set before Open, because scene set-up reads it.
		StaticVariables._iCurrentLevel = level;
		Open (scene, 0.5f);
	}

	/// <summary>The host's move: the dog faces the way and goes 0.25 a frame.</summary>
	static void Move (float dx, float dz)
	{
		var d = new Vector3 (dx, 0, dz);
		Dog.transform.rotation = Quaternion.LookRotation (d);
		// The step count is ceil(|d| / 0.25). For Move(3, -3), |d| ≈ 4.243, giving 17 steps of
		// about 0.2496 each.
		for (int i = (int)System.Math.Ceiling (d.magnitude / 0.25f); i > 0; i--) {
			Dog.transform.position += d / (float)System.Math.Ceiling (d.magnitude / 0.25f);
			Engine.Step (1f / 30);
		}
		// The extra half second lets pickups, UI and state changes settle before asserting.
		Engine.Run (0.5f);
	}

	[Fact]
	public void LevelSetUpEnablesTheListedLayoutAndSpawnsTheDog ()
	{
		StaticVariables._iCurrentDog = 2;
		Play (14, "FreeRoamLawn");

		Assert.True (Find ("FreeRoamLawn1").activeSelf);
		Assert.False (Find ("FreeRoamLawn0").activeSelf);
		Assert.Equal ("Dog2(Clone)", Dog.name);
		// The camera follows the dog's first child, not its root.
		Assert.Same (Dog.transform.GetChild (0), AutoCam.Instance.target);
		Assert.Equal ("60", TextOf ("Timer"));
		Assert.True (Find ("TimerPanel").activeSelf);
		Assert.False (Find ("BallPanel").activeSelf);
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void CoinAndBoneCountDownTheBoneGoalAndCompleteTheLevel ()
	{
		Play (5, "FreeRoamLawn");
		// From the start, this move reaches the coin at (-3, 0). The coin pays 10 coins and
		// already counts once toward the bone goal.
		Move (-3, 0);
		Assert.Equal ("BoneCollections 1/2", TextOf ("Mission"));
		Assert.Equal (10, PlayerPrefs.GetInt (StaticVariables._sTotalCoins));
		Assert.False (Find ("LevelComplete").activeSelf);

		// From the coin, the offset (3, -3) lands on the bone at (0, -3), completing 2/2.
		Move (3, -3);
		Assert.Equal ("BoneCollections 2/2", TextOf ("Mission"));
		Assert.Equal ("50", TextOf ("Score"));
		Assert.Null (GameObject.Find ("Bone"));
		Assert.True (Find ("LevelComplete").activeSelf);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void BonusBoneLevelNeverCompletesAndItsBoneComesBack ()
	{
		Play (24, "FreeRoamLawn");
		Move (0, -3);
		Move (0, 3);
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.False (GameObject.Find ("Bone").GetComponent<BoxCollider> ().enabled);
		// Resetting the timer to 30 keeps a 15-second run from timing out, while it checks that
		// the eaten bone's collider is re-enabled.
		StaticVariables._fTimerForLevels = 30;
		Engine.Run (15);
		Assert.True (GameObject.Find ("Bone").GetComponent<BoxCollider> ().enabled);
		Assert.False (Find ("LevelComplete").activeSelf);
	}

	[Fact]
	public void LevelCompleteCountsUpUnlocksPaysAndOffersShare ()
	{
		NativePopUp.Requests.Clear ();
		PlayerPrefs.SetString (GameEnums.Shareme, "false");
		Play (5, "FreeRoamLawn");
		Move (-3, 0);
		Move (3, -3);
		Engine.Run (5);

		Assert.Equal ("Level 5 Completed", TextOf ("LevelCompleted"));
		// The level bonus of 300 plus the score of 50 gives 350. The 35 bones gained add to the 10
		// from the coin, making the 45 coins asserted below.
		Assert.Equal (new[] { "300", "50", "350", "35" }, new[] { "LevelBonus", "LcScore", "TotalScore", "BonesGained" }.Select (TextOf));
		Assert.All (Find ("LevelComplete").GetComponent<LevelCompleteHandler1> ().Stars, s => Assert.True (s.enabled));
		// The unlocked level count becomes the completed level plus one.
		Assert.Equal (6, PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails));
		Assert.Equal (45, PlayerPrefs.GetInt (StaticVariables._sTotalCoins));
		Assert.Equal (new[] { "Share" }, NativePopUp.Requests);

		Click ("Next");
		Assert.Equal (6, StaticVariables._iCurrentLevel);
		Assert.Equal ("DogSelection", Engine.ActiveScene);
	}

	[Fact]
	public void CarHitAndTimeUpFailOnceThenRestartAndHome ()
	{
		Play (14, "FreeRoamLawn");
		Move (4, -1);
		// After the first move the dog is at (4, -1); this second move ends it at (10, 12), on the
		// car's lane.
		Move (6, 13);
		Engine.Run (4);
		Assert.Equal (e_GAME_STATE.LevelFail, StaticVariables.mGameState);
		Assert.Equal ("Score : 10", TextOf ("FailScore"));
		Assert.Equal ("Bones : 1", TextOf ("FailBones"));

		Click ("Restart");
		Assert.Equal ("FreeRoamLawn", Engine.ActiveScene);
		// With half a second left, the restarted level fails by time-up within the 3-second run,
		// with a score of 0.
		StaticVariables._fTimerForLevels = 0.5f;
		Engine.Run (3);
		Assert.Equal ("Score : 0", TextOf ("FailScore"));
		Click ("Home");
		Assert.Equal ("Menu", Engine.ActiveScene);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void PauseHoldsPlayShowsGoalsAndOpensTheStore ()
	{
		Play (14, "FreeRoamLawn");
		Click ("Pause");
		// The timer, car position and tyre rotation are snapshotted while paused. The assert below
		// requires all three to be unchanged after 2 seconds.
		float timer = StaticVariables._fTimerForLevels;
		Vector3 car = GameObject.Find ("AICar").transform.position;
		Quaternion tyre = GameObject.Find ("Tyre").transform.rotation;
		Engine.Run (2);
		Assert.Equal (e_GAME_STATE.Pause, StaticVariables.mGameState);
		Assert.Equal ("HitTarget\nChair 1\nBooks 1\nScore 40\n", TextOf ("Targets"));
		Assert.Equal ((timer, car, tyre), (StaticVariables._fTimerForLevels, GameObject.Find ("AICar").transform.position, GameObject.Find ("Tyre").transform.rotation));

		Click ("Resume");
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.NotEqual (car, GameObject.Find ("AICar").transform.position);
		// The back key pauses play. While the store is open, one press closes only the store, and
		// a further press resumes play.
		BackKey ();
		Assert.Equal (e_GAME_STATE.Pause, StaticVariables.mGameState);
		Click ("Store");
		Assert.True (StorePageHandler.Instance);
		BackKey ();
		Assert.False (StorePageHandler.Instance);
		BackKey ();
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
	}

	[Fact]
	public void KnockedPropGetsABodyIsPushedAndScoresOnce ()
	{
		Play (14, "FreeRoamLawn");
		Assert.NotNull (Find ("ChairMarker"));
		Move (0, 3);
		var chair = GameObject.Find ("Chair").GetComponent<Rigidbody> ();
		// The knocked chair gets a body of mass 3 and is pushed along +z, the way the dog moved.
		Assert.Equal (3f, chair.mass);
		Assert.True (chair.velocity.z > 0);
		Assert.Equal ("30", TextOf ("Score"));
		Assert.Equal ("Chair 1/1", TextOf ("Mission"));
		Assert.Null (Find ("ChairMarker"));

		// Walking off and hitting the chair again leaves the score at 30, so a prop scores only
		// once.
		Move (0, -2);
		Move (0, 3);
		Assert.Equal ("30", TextOf ("Score"));

		// A pile: each book gets a body too, and the pile's own body takes the push.
		Move (4, -4);
		Assert.True (GameObject.Find ("Books").GetComponent<Rigidbody> ().velocity.x > 0);
		Assert.NotNull (GameObject.Find ("Book2").GetComponent<Rigidbody> ());
		Assert.Equal ("40", TextOf ("Score"));
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void RiverFishPausesNowAndThen ()
	{
		Play (1, "FreeRoamRiver");
		Transform fish = GameObject.Find ("Fish").transform;
		Vector3 last = fish.position;
		int still = 0, longest = 0;
		// 900 frames at 30 fps is 30 seconds. still counts consecutive frames with an identical
		// position, so 30 means at least a one-second pause.
		for (int f = 0; f < 30 * 30; f++) {
			Engine.Step (1f / 30);
			still = fish.position == last ? still + 1 : 0;
			longest = System.Math.Max (longest, still);
			last = fish.position;
		}
		Assert.True (longest >= 30, "longest still " + longest);
	}

	[Fact]
	public void EatenFoodGroupLeavesTheMap ()
	{
		Play (14, "FreeRoamLawn");
		var food = GameObject.Find ("Food");
		Assert.NotNull (Find ("FoodMarker"));
		// The destroy, step, CheckIfEmpty, step order matches the engine-rules test. The food's
		// map marker goes once no children remain.
		Object.Destroy (food.transform.GetChild (0).gameObject);
		Object.Destroy (food.transform.GetChild (1).gameObject);
		Engine.Step (1f / 30);
		food.GetComponent<CheckChildrenEaten> ().CheckIfEmpty ();
		Engine.Step (1f / 30);
		Assert.Null (Find ("FoodMarker"));
	}

	[Fact]
	public void TutorialStepsByTapThenPlaysAndIsNotShownAgain ()
	{
		Play (1, "FreeRoamRiver");
		Assert.Equal (e_GAME_STATE.Instruction, StaticVariables.mGameState);
		Assert.Equal ("* Move JoyStick To move player.", TextOf ("Panel1Text"));
		// Each tap advances the instruction id through 2 and then 101 to 104. The sixth tap starts
		// play.
		foreach (int step in new[] { 2, 101, 102, 103, 104 }) {
			Click ("Tap");
			Assert.Equal (step, StaticVariables._iInstructionID);
		}
		Click ("Tap");
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.False (Find ("Panel2").activeSelf);

		// Reopening the scene skips the tutorial and goes straight to play.
		Open ("FreeRoamRiver");
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.False (Find ("Panel1").activeSelf);
	}

	/// <summary>
	/// The smallest component holding an Axis, so that Instantiate can copy it.
	/// </summary>
	class Stick : MonoBehaviour
	{
		public Axis axis = new Axis ("Horizontal");
	}

	[Fact]
	public void AxisKeepsAnInspectorNameIgnoresEmptyOnesAndInvertsValues ()
	{
		var stick = new GameObject ("Stick").AddComponent<Stick> ();
		// An empty name is ignored and the initial name is kept.
		stick.axis.Name = string.Empty;
		Assert.Equal ("Horizontal", stick.axis.Name);
		stick.axis.Name = "Turn";
		Assert.Equal ("Turn", Object.Instantiate (stick).axis.Name);

		stick.axis.inverse = true;
		// With inverse set, 0.5 is stored as -0.5.
		stick.axis.SetValue (0.5f);
		Assert.Equal (-0.5f, stick.axis.value);
	}
}
