using System;
using UnityEngine;

/// <summary>
/// The frame of every gameplay scene: camera, LevelManager with the scene's level layouts and the
/// dogs, the HUD (UIHandler), pause, level-complete and level-failed screens, store page,
/// tutorial panels and map.
/// </summary>
public static class GameplayLayout
{
	/// <summary>Builds the frame; level(i) makes the layout of the i-th level of this scene's type.</summary>
	public static void Scene (int levelCount, Func<int, GameObject> level)
	{
	}
}
