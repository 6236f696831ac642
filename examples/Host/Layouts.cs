/*
 * Maps each scene name to the method that builds it. The lambdas fix the kind for the three
 * free-roam scenes, and the goal and tutorial for the two plain ones.
 */
using UnityEngine;

/// <summary>
/// The scenes' layouts: registers each with the engine stand-in (one line a scene).
/// </summary>
public static class Layouts
{
	/// <summary>
	/// Main calls this before its first LoadScene.
	/// </summary>
	public static void RegisterAll ()
	{
		Engine.AddScene ("Menu", MenuLayout.Menu);
		Engine.AddScene ("LoadingScene", MenuLayout.Loading);
		Engine.AddScene ("DogSelection", DogSelectionLayout.Scene);
		Engine.AddScene ("FreeRoamLawn", () => FreeRoamLayout.Scene ("FreeRoamLawn"));
		Engine.AddScene ("FreeRoamRiver", () => FreeRoamLayout.Scene ("FreeRoamRiver"));
		Engine.AddScene ("FreeRoamRural", () => FreeRoamLayout.Scene ("FreeRoamRural"));
		Engine.AddScene ("BallThrow", BallThrowLayout.Scene);
		Engine.AddScene ("Trampoline", () => FreeRoamLayout.Plain (e_LEVELSTATE.Trampoline_PrefectJumpCount, e_INSTrigger.Trampoline));
		// Passing null gives the hurdle scene no tutorial.
		Engine.AddScene ("HurdleScene", () => FreeRoamLayout.Plain (e_LEVELSTATE.HurdleRun, null));
		Engine.AddScene ("TileLevelScene", TileLayout.Scene);
	}
}
