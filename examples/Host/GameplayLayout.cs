using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// The frame of every gameplay scene: camera, LevelManager with the scene's level layouts and the
/// dogs, the HUD (UIHandler), pause, level-complete and level-failed screens, store page,
/// tutorial panels and map.
/// </summary>
/// <remarks>
/// A level layout (what level(i) returns; the frame makes it inactive, LevelManager enables the one
/// its lists pick) must hold a LevelData on its root with its goals (_targetsList; a ball level puts
/// its ball goal first, _iTotalBalls set), _fTimerForLevels and _isTimerBased, _ObjectsForMap (the
/// map hides when empty), ground for the dog (a BoxCollider; the dog spawns at (0, 0.5, 0) with
/// gravity), and an InstructionTrigger where the level starts a tutorial. Level(...) makes such a
/// root. Scene returns the LevelManager: its _Dogs are the dog prefabs, to add a level type's own
/// components to.
/// </remarks>
public static class GameplayLayout
{
	/// <summary>Builds the frame; level(i) makes the layout of the i-th level of this scene's type.</summary>
	public static LevelManager Scene (int levelCount, Func<int, GameObject> level)
	{
		Shared.Services ();
		var cam = Build.Obj ("Main Camera", null, new Vector3 (0, 3, -6), "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AutoCam> ();

		// Prefabs: inactive holder, so the templates never play; their copies are active roots.
		var prefabs = Build.Obj ("Prefabs");
		prefabs.SetActive (false);
		var lm = Build.Obj ("LevelManager").AddComponent<LevelManager> ();
		lm._LevelObjects = new GameObject[levelCount];
		for (int i = 0; i < levelCount; i++) {
			lm._LevelObjects [i] = level (i);
			lm._LevelObjects [i].SetActive (false);
		}
		lm._CoinParticle = Build.Obj ("CoinParticle", prefabs.transform);
		lm._ScratchPoleParticle = Build.Obj ("ScratchPoleParticle", prefabs.transform);
		lm._Dogs = new GameObject[StaticVariables._iTotalDog];
		for (int i = 0; i < lm._Dogs.Length; i++) {
			var dog = lm._Dogs [i] = Build.Obj ("Dog" + (i + 1), prefabs.transform, new Vector3 (0, 0.5f, 0), "Player");
			dog.AddComponent<Rigidbody> ();
			Build.Box (dog, Vector3.one);
			dog.AddComponent<DogCollisionHandler> ();
			Build.Obj ("DogLookAtPoistion_CAM", dog.transform, new Vector3 (0, 1, 0));
		}

		var canvas = Build.UI ("Canvas", null).transform;
		var ui = canvas.gameObject.AddComponent<UIHandler> ();
		ui._ScorePanel = Build.UI ("ScorePanel", canvas);
		ui._txtScore = Build.Text ("Score", ui._ScorePanel.transform, "0");
		ui._BallPanel = Build.UI ("BallPanel", canvas);
		ui._txtBalls = Build.Text ("Balls", ui._BallPanel.transform);
		ui._TimerPanel = Build.UI ("TimerPanel", canvas);
		ui._txtTimer = Build.Text ("Timer", ui._TimerPanel.transform);
		ui._txtMission = Build.Text ("Mission", canvas);
		ui._Controller = Build.UI ("Joystick", canvas);
		Btn ("Pause", canvas);

		var map = Build.UI ("Map", canvas);
		map.AddComponent<MapHandler> ();

		ui._Pause = Popup ("PausePopUp", canvas, "Resume", "Restart", "Home", "Store");
		ui._txtPauseTargets = Build.Text ("Targets", ui._Pause.PopUpObjects [0].transform);
		ui._LevelFail = Popup ("LevelFailPopUp", canvas, "Restart", "Home");
		ui._LevelFail.isLevelFail = true;
		ui._LevelFail._LfScoreBonusTxt = Build.Text ("FailScore", ui._LevelFail.PopUpObjects [0].transform);
		ui._LevelFail._LfBonesTxt = Build.Text ("FailBones", ui._LevelFail.PopUpObjects [0].transform);
		ui._LevelComplete = LevelComplete (canvas, prefabs.transform);
		ui._StorePage = Shared.StorePage (canvas);

		var ins = Build.UI ("Instructions", canvas).AddComponent<InstructionHandler> ();
		ins._JoyStickBtn = ui._Controller;
		ins._JumpBtn = Build.UI ("Jump", canvas);
		ins._JoyStickHand = Build.UI ("JoyStickHand", canvas, false);
		ins._JumpHand = Build.UI ("JumpHand", canvas, false);
		ins._EatBtnHand = Build.UI ("EatHand", canvas, false);
		ins._PauseBtnHand = Build.UI ("PauseHand", canvas, false);
		ins._ScoreBtnHand = Build.UI ("ScoreHand", canvas, false);
		ins._TimerBtnHnd = Build.UI ("TimerHand", canvas, false);
		ins._MissionBtnHand = Build.UI ("MissionHand", canvas, false);
		ins._FadeImg = Build.Image ("Fade", ins.transform).gameObject;
		ins._FadeImg.SetActive (false);
		ins._Panel1 = Build.UI ("Panel1", ins.transform, false);
		ins._Panel1Ins = Build.Text ("Panel1Text", ins._Panel1.transform);
		Btn ("Tap", ins._Panel1.transform);
		ins._Panel2 = Build.UI ("Panel2", ins.transform, false);
		ins._Panel2Ins = Build.Text ("Panel2Text", ins._Panel2.transform);
		Btn ("Tap", ins._Panel2.transform);
		ins._InsImg = Build.Image ("InsPicture", ins._Panel2.transform);
		ins._InsSpr = new Sprite[11];
		for (int i = 0; i < ins._InsSpr.Length; i++)
			ins._InsSpr [i] = new Sprite ();
		return lm;
	}

	/// <summary>A level root with LevelData: goals as (state, count) pairs, or (HitTarget, 0, types...).</summary>
	public static LevelData Level (string name, float timer, params LevelTargets[] goals)
	{
		var data = Build.Obj (name).AddComponent<LevelData> ();
		data._targetsList = new List<LevelTargets> (goals);
		data._ObjectsForMap = new GameObject[0];
		data._fTimerForLevels = timer;
		data._isTimerBased = timer > 0;
		Build.Box (Build.Obj ("Ground", data.transform, new Vector3 (0, -0.5f, 0)), new Vector3 (60, 1, 60));
		return data;
	}

	/// <summary>One goal; for HitTarget, the object types to hit and how many of each.</summary>
	public static LevelTargets Goal (e_LEVELSTATE state, int count, params (e_OBJECT_TYPE type, int count)[] types)
	{
		var goal = new LevelTargets { mState = state, _iCount = count };
		foreach (var t in types)
			goal._targetType.Add (new LevelTargetType { mState = t.type, _iCount = t.count });
		return goal;
	}

	static Button Btn (string name, Transform parent)
	{
		return Build.Button (name, parent, () => UIHandler.Instance.OnButtonClick (name));
	}

	static PopUpEffects Popup (string name, Transform canvas, params string[] buttons)
	{
		var fx = Build.UI (name, canvas, false).AddComponent<PopUpEffects> ();
		fx.BG_Panel = Build.Image (name + "BG", fx.transform).gameObject;
		var board = Build.UI (name + "Board", fx.transform);
		fx.PopUpObjects = new[] { board };
		foreach (string b in buttons)
			Btn (b, board.transform);
		return fx;
	}

	static LevelCompleteHandler1 LevelComplete (Transform canvas, Transform prefabs)
	{
		var lc = Build.UI ("LevelComplete", canvas, false).AddComponent<LevelCompleteHandler1> ();
		var t = lc.transform;
		lc.BG_PanelFade = Build.Image ("LcFade", t).gameObject;
		lc.BG_PanelScale = Build.UI ("LcBoard", t);
		lc.PopUpObjects = new[] { Build.UI ("LcTitle", lc.BG_PanelScale.transform) };
		lc._txtLevelCompleted = Build.Text ("LevelCompleted", lc.PopUpObjects [0].transform);
		lc._LevelBonusStripe = Build.UI ("LevelBonusStripe", t);
		lc._LcLevelBonusText = Build.Text ("LevelBonus", lc._LevelBonusStripe.transform).gameObject;
		lc._ScoreStripe = Build.UI ("ScoreStripe", t);
		lc._LcScoreText = Build.Text ("LcScore", lc._ScoreStripe.transform).gameObject;
		lc._TotalScoreStripe = Build.UI ("TotalScoreStripe", t);
		lc._LcTotalScoreText = Build.Text ("TotalScore", lc._TotalScoreStripe.transform).gameObject;
		lc._BonesGainedStripe = Build.UI ("BonesGainedStripe", t);
		lc._LcBonesText = Build.Text ("BonesGained", lc._BonesGainedStripe.transform).gameObject;
		lc._SharePanel = Build.UI ("SharePanel", t);
		lc._Fsharebutton = Build.UI ("ShareButton", t);
		lc.ParticleCamara = Build.UI ("ParticleCamera", t, false);
		lc._ParentForParticles = Build.UI ("Particles", t);
		lc._StarParticle = Build.Obj ("StarParticle", prefabs);
		lc.Stars = new Image[3];
		lc._StarPos = new Vector3[3];
		for (int i = 0; i < 3; i++)
			lc.Stars [i] = Build.Image ("Star" + (i + 1), t);
		lc.Btn_Next = Btn ("Next", t).gameObject;
		Btn ("Restart", t);
		Btn ("Home", t);
		return lc;
	}
}
