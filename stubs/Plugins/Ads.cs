// Stand-in of the ad network: shows no ad; each request is logged and recorded in Requests.
using System.Collections.Generic;
using UnityEngine;

public static class Ads
{
	/// <summary>What was asked, e.g. "Show(MENU_PAGE)", "ShowMoreGames()".</summary>
	public static readonly List<string> Requests = new List<string>();

	static void Ask(string what)
	{
		Requests.Add(what);
		Debug.Log("Ads: " + what + " (stand-in: nothing shown)");
	}

	public static void Show(string placement) { Ask("Show(" + placement + ")"); }
	public static void ShowMoreGames() { Ask("ShowMoreGames()"); }
}
