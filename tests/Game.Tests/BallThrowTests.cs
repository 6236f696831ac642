using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The ball-catch levels, played with swipes: throws, catches, misses, stones and bonus targets.
/// The ball comes along the middle of the screen; the stone starts right of it.
/// </summary>
public class BallThrowTests : GameTest
{
	static void Play (int level)
	{
		StaticVariables._iCurrentLevel = level;
		Open ("BallThrow");
		while (StaticVariables.mGameState == e_GAME_STATE.Instruction)
			Click ("Tap", 0.1f);
	}

	/// <summary>As the host's swipe: a touch begins, moves in six frames, ends.</summary>
	static void Swipe (float x1, float y1, float x2, float y2)
	{
		Touch (x1, y1, TouchPhase.Began);
		for (int i = 1; i <= 6; i++)
			Touch (x1 + (x2 - x1) * i / 6, y1 + (y2 - y1) * i / 6, TouchPhase.Moved);
		Touch (x2, y2, TouchPhase.Ended);
	}

	static void Touch (float x, float y, TouchPhase phase)
	{
		Input.SetTouches (new Touch { position = new Vector2 (x, y), phase = phase });
		Engine.Step (1f / 30);
	}

	/// <summary>Waits for the next throw (the count shown goes down), then swipes the ball up the middle.</summary>
	static void SwipeNextBall (string countAfterThrow)
	{
		RunUntil (() => TextOf ("Balls") == countAfterThrow, 5);
		Engine.Run (0.4f);
		Swipe (640, 370, 640, 450);
	}

	/// <summary>An object of the level being played (every level has its own ball, stones, bonus).</summary>
	static GameObject InLevel (string path)
	{
		return LevelData.Instance.transform.Find (path).gameObject;
	}

	[Fact]
	public void BallsComeOneAtATimeAlongTheirCurveAndTheCountGoesDown ()
	{
		Play (12);
		Assert.Equal ("4", TextOf ("Balls"));
		Transform ball = InLevel ("Ball").transform;
		Vector3 start = ball.position;
		RunUntil (() => TextOf ("Balls") == "3", 2);
		Engine.Run (0.5f);
		Assert.True (ball.position.z < start.z - 1 && ball.position.y > 1);
		// Past the player, the next ball waits at the start, then comes.
		RunUntil (() => ball.position == start, 2);
		Assert.Equal ("3", TextOf ("Balls"));
		RunUntil (() => TextOf ("Balls") == "2", 2);
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void SwipedBallsGoToTheDogAndTheLastCatchCompletesTheLevel ()
	{
		Play (2);
		SwipeNextBall ("2");
		// The finger trail is under the swipe's end point, in front of the camera.
		Ray finger = Camera.main.ScreenPointToRay (new Vector3 (640, 450, 0));
		Vector3 trail = InLevel ("FingerTrail").transform.position - finger.origin;
		Assert.True (trail.magnitude < 6 && Vector3.Cross (trail, finger.direction).magnitude < 0.01f);
		Assert.Equal (e_dogCatch_State.Running, StaticVariablesZenraro.enum_dogCatchState);
		Assert.Equal (e_dogCatch_Posi.Center, StaticVariablesZenraro.enum_dogCatchPosi);
		RunUntil (() => TextOf ("Score") == "10", 2);
		Vector3 dog = GameObject.FindGameObjectWithTag ("Player").transform.position;
		Assert.Equal (11, dog.z, 1);
		Assert.Equal (e_dogCatch_State.Catching, StaticVariablesZenraro.enum_dogCatchState);

		SwipeNextBall ("1");
		SwipeNextBall ("0");
		RunUntil (() => StaticVariables.mGameState == e_GAME_STATE.LevelComplete, 3);
		Assert.True (Shown ("LevelComplete"));
		Assert.Equal (3, PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails));
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void ACatchLevelWhoseLastBallLeavesItsGoalShortFails ()
	{
		Play (20);
		RunUntil (() => StaticVariables.mGameState != e_GAME_STATE.GamePlay, 30, 0.1f);
		Assert.Equal ("0", TextOf ("Balls"));
		Assert.Equal (e_GAME_STATE.LevelFail, StaticVariables.mGameState);
		Assert.True (Shown ("LevelFailPopUp"));
	}

	[Fact]
	public void ABallSwipedWhileItWaitsAtItsStartGoesToTheDogAndCountsOnce ()
	{
		Play (12);
		Transform ball = InLevel ("Ball").transform;
		Vector3 start = ball.position;
		Engine.Run (0.6f);
		Swipe (640, 355, 640, 415);
		RunUntil (() => TextOf ("Score") == "10", 2);
		Assert.Equal ("3", TextOf ("Balls"));
		RunUntil (() => TextOf ("Balls") == "2", 2);
		Engine.Run (0.5f);
		Assert.True (ball.position.z < start.z - 1);
	}

	[Theory]
	[InlineData ("swipe")]
	[InlineData ("OutUp")]
	public void ABallSentOutFailsADontMissLevel (string how)
	{
		Play (2);
		RunUntil (() => TextOf ("Balls") == "2", 2);
		Engine.Run (0.4f);
		Vector3 at = InLevel ("Ball").transform.position;
		if (how == "swipe")
			Swipe (640, 370, 60, 370);
		else
			Click (how, 0.2f);
		Engine.Run (0.3f);
		Vector3 now = InLevel ("Ball").transform.position;
		Assert.True (how == "swipe" ? now.x < at.x - 1 : now.y > at.y + 1);
		RunUntil (() => StaticVariables.mGameState == e_GAME_STATE.LevelFail, 2);
		Assert.True (Shown ("LevelFailPopUp"));
	}

	[Fact]
	public void StonesSwipedAwayComeAgainAndTheThirdCameraHitOnOneFailsTheLevel ()
	{
		Play (47);
		GameObject stone = InLevel ("Stone"), cam = Camera.main.gameObject;
		RunUntil (() => stone.activeInHierarchy, 2);
		Vector3 start = stone.transform.position;
		RunUntil (() => stone.transform.position != start, 2);
		Swipe (748, 440, 748, 470);
		RunUntil (() => stone.transform.position.z > start.z, 1);
		RunUntil (() => !stone.activeInHierarchy, 2);
		Assert.Equal (0, stone.transform.position.z - start.z, 2);
		Assert.Equal (e_dogCatch_Posi.Center, StaticVariablesZenraro.enum_dogCatchPosi);

		bool shaken = false, tinCan = false;
		RunUntil (() => {
			shaken |= cam.GetComponent<iTween> ();
			tinCan |= InLevel ("TinCan").activeSelf;
			return StaticVariables.mGameState == e_GAME_STATE.LevelFail;
		}, 30);
		Assert.True (shaken && tinCan);
		Assert.True (Shown ("LevelFailPopUp"));
		Assert.Empty (Engine.Exceptions);
	}

	[Fact]
	public void ABonusTargetScoresItsValueAndGoesWhenItsTimeRunsOut ()
	{
		Play (12);
		GameObject bonus = InLevel ("Bonus");
		RunUntil (() => bonus.activeInHierarchy, 6);
		string value = InLevel ("Bonus/BonusValue").GetComponent<TextMesh> ().text;
		Assert.Contains (value, new[] { "25", "50", "100" });
		Assert.Equal (new[] { Color.blue, Color.red, Color.green } [Array.IndexOf (new[] { "25", "50", "100" }, value)], bonus.GetComponent<SpriteRenderer> ().color);
		SwipeNextBall ("2");
		RunUntil (() => TextOf ("Score") == (10 + int.Parse (value)).ToString (), 2);
		Assert.False (bonus.activeInHierarchy);

		// Unclaimed: the next one shows after its wait (5 to 29 s) and goes after its time (at most 40 s).
		RunUntil (() => bonus.activeInHierarchy, 30, 0.25f);
		RunUntil (() => !bonus.activeInHierarchy, 41, 0.25f);
		Assert.Empty (Engine.Exceptions);
	}
}
