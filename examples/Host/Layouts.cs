using UnityEngine;

/// <summary>
/// The scenes' layouts: registers each with the engine stand-in (one line a scene).
/// </summary>
public static class Layouts
{
	public static void RegisterAll ()
	{
	}
}
