using UnityEngine;

/// <summary>
/// Parts that several scenes hold: the services object and the store page.
/// </summary>
public static class Shared
{
	/// <summary>The services object (sound, ads, achievements, native dialogs, back key); every scene holds one, the game keeps one copy.</summary>
	public static GameObject Services ()
	{
		return null;
	}

	/// <summary>The store page (StorePageHandler with its texts and buttons), inactive, under the canvas.</summary>
	public static GameObject StorePage (Transform canvas)
	{
		return null;
	}
}
