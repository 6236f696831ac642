using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Water-tile levels through the "TileLevelScene" layout: taps and holds as the host sends them.
/// </summary>
public class TileTests : GameTest
{
	GameObject dog;

	/// <summary>Opens the level and, unless asked to stay in it, taps through its tutorial.</summary>
	void Play (int level, bool tutorial = false)
	{
		StaticVariables._iCurrentLevel = level;
		Open ("TileLevelScene", 0.5f);
		dog = GameObject.FindGameObjectWithTag ("Player");
		while (!tutorial && StaticVariables.mGameState == e_GAME_STATE.Instruction)
			Click ("Tap", 0.1f);
	}

	static void Touch (TouchPhase phase)
	{
		Input.SetTouches (new Touch { position = new Vector2 (640, 360), phase = phase });
		Engine.Step (1f / 30);
	}

	/// <summary>Touch and let go after that many seconds (a tap at 0), then run the game on.</summary>
	static void Jump (float hold = 0, float after = 1.5f)
	{
		Touch (TouchPhase.Began);
		for (int i = 1; i < Math.Round (hold * 30); i++)
			Touch (TouchPhase.Stationary);
		Touch (TouchPhase.Ended);
		Engine.Run (after);
	}

	/// <summary>Takes the dog off what it stands on and sets it down on whatever is at x, z.</summary>
	void Put (float x, float z, float seconds = 0.2f)
	{
		dog.transform.position = new Vector3 (x, 5, z);
		Engine.Step (1f / 30);
		dog.transform.position = new Vector3 (x, 0.5f, z);
		Engine.Run (seconds);
	}

	static Transform Platform (string mover)
	{
		return Find (mover).GetComponent<PlatFormManger> ().mg_platform.transform;
	}

	[Fact]
	public void TutorialThenTapsAndHoldsReachTheSwitchWhosePlatformCarriesTheDogToTheEndPoint ()
	{
		Play (6, true);
		foreach (int step in new[] { 401, 402, 403 }) {
			Assert.Equal (e_GAME_STATE.Instruction, StaticVariables.mGameState);
			Assert.Equal (step, StaticVariables._iInstructionID);
			Jump (0, 0.2f);	// the tutorial's taps do not jump
			Click ("Tap", 0.1f);
		}
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.Equal (0, dog.transform.position.z, 2);

		Jump (0, 0.3f);
		Assert.Equal (e_DOG_ANIMATION_TYPE.Jump, StaticVariables.mDogAnimationType);
		Jump (0, 1);	// in the air: no second jump
		Assert.Equal ("Tile1", dog.transform.parent.name);
		Assert.InRange (dog.transform.position.z, 2.9f, 3.1f);
		Assert.Equal (e_DOG_ANIMATION_TYPE.Idle, StaticVariables.mDogAnimationType);
		Assert.Equal ("0", TextOf ("Score"));

		Jump (0, 1.2f);	// continuous, onto the crate
		Assert.Equal ("110", TextOf ("Score"));
		Jump (0.5f, 2);	// the wide gap needs the high jump
		Assert.Equal ("Tile2", dog.transform.parent.name);

		// The switch starts its platform going and back; a tap a second before it is back lands on it.
		Jump ();
		Assert.Equal ("Button", dog.transform.parent.name);
		Assert.False (Find ("ButtonTrigger").GetComponent<BoxCollider> ().enabled);
		Transform platform = Platform ("Switch");
		RunUntil (() => platform.localPosition.z > 3.9f, 3);
		RunUntil (() => platform.localPosition.z < 2, 3);
		Jump (0, 0.9f);
		Assert.Same (platform, dog.transform.parent);
		RunUntil (() => platform.localPosition.z > 3.95f, 3);
		Assert.InRange (dog.transform.position.z, 19.7f, 21.7f);	// carried to the far end
		Jump ();
		Assert.Equal (e_GAME_STATE.LevelComplete, StaticVariables.mGameState);

		// The camera stays behind the dog, tilted down to it, and turns with it.
		dog.transform.rotation = Quaternion.Euler (0, 90, 0);
		Engine.Run (1);
		Transform cam = dog.GetComponentInChildren<WaterTileDogCameraControl> ().transform;
		Assert.True ((cam.position - (dog.transform.position + new Vector3 (-8, 6, 0))).magnitude < 0.01f);
		Assert.InRange (cam.eulerAngles.y, 89, 91);
		Assert.InRange (cam.eulerAngles.x, 9.9f, 10.1f);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void PlatformsLoopOrTripOnTheirButtonAndCarryTheDog ()
	{
		Play (6);
		string[] movers = { "H", "L", "Z" };
		var left = new bool[3];
		var back = new int[3];
		for (int f = 0; f < 13 * 30; f++) {
			Engine.Step (1f / 30);
			for (int i = 0; i < 3; i++) {
				float away = Platform (movers [i]).localPosition.magnitude;
				if (left [i] && away < 0.01f) {
					back [i]++;
					left [i] = false;
				}
				left [i] |= away > 1;
			}
		}
		Assert.All (back, n => Assert.True (n >= 2));	// out and back again, more than once

		var once = Find ("Once").GetComponent<PlatFormManger> ();
		Put (8, -3);
		Assert.Same (once.mtexture_on, once.mesh_button.material.mainTexture);
		Put (0, 3);
		Put (8, -3, 3);	// a trigger during the trip is ignored
		Assert.True ((Platform ("Once").localPosition - new Vector3 (2, 0, 2)).magnitude < 0.01f);
		Assert.Same (once.mtexture_off, once.mesh_button.material.mainTexture);
		Put (0, 3);
		Put (8, -3, 3);	// the next trigger brings it back
		Assert.True (Platform ("Once").localPosition.magnitude < 0.01f);

		Put (Platform ("H").position.x, Platform ("H").position.z);
		Vector3 onPlatform = Platform ("H").InverseTransformPoint (dog.transform.position);
		Engine.Run (0.7f);
		Assert.True ((Platform ("H").InverseTransformPoint (dog.transform.position) - onPlatform).magnitude < 0.05f);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void CrateBobsDipsUnderTheDogRisesAfterAndScoresOnce ()
	{
		Play (6);
		Transform crate = Find ("Crate").transform;
		Engine.Run (1);
		Assert.InRange (crate.position.y, -0.36f, -0.26f);
		Put (0, 6, 2);
		Assert.Equal (-0.6f, crate.position.y, 2);
		Assert.Equal ("100", TextOf ("Score"));
		Put (0, 3, 1);
		Assert.InRange (crate.position.y, -0.36f, -0.24f);
		Put (0, 6);
		Assert.Equal ("100", TextOf ("Score"));
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void EndPointCompletesWaterFailsNeitherTwiceNorWhilePaused ()
	{
		Play (6);
		Put (0, 23.7f);
		Assert.Equal (e_GAME_STATE.LevelComplete, StaticVariables.mGameState);
		Put (0, 9, 1);
		Assert.Equal (e_GAME_STATE.LevelComplete, StaticVariables.mGameState);

		Play (6);
		Click ("Pause");
		Put (0, 9, 1);
		Put (0, 23.7f);
		Assert.Equal (e_GAME_STATE.Pause, StaticVariables.mGameState);
		Click ("Resume");
		Put (0, 9, 1);
		Assert.Equal (e_GAME_STATE.LevelFail, StaticVariables.mGameState);
		Assert.True (Find ("LevelFailPopUp").activeSelf);
		Assert.False (Find ("LevelComplete").activeSelf);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void AJumpWhileTheWatcherFacesTheDogFailsStandingStillDoesNot ()
	{
		Play (11, true);
		Assert.Equal (411, StaticVariables._iInstructionID);
		Click ("Tap", 0.1f);
		Jump ();	// it has not turned yet
		Engine.Run (3.5f);	// turned: checking from 4.25 s
		Assert.Equal (e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Jump (0, 0.2f);
		Assert.Equal (e_GAME_STATE.LevelFail, StaticVariables.mGameState);
		Assert.Empty (Engine.Exceptions);
	}
}
