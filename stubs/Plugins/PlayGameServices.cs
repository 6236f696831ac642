// Stand-in of Prime31's Play Game Services plug-in (sign-in, leaderboards, achievements): nobody is ever signed in; each call is logged and recorded in Requests.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		/// <summary>What was asked, one entry a call, e.g. "unlockAchievement(id)".</summary>
		public static readonly List<string> Requests = new List<string>();

		static void Ask(string what)
		{
			Requests.Add(what);
			Debug.Log("PlayGameServices: " + what + " (stand-in: no service)");
		}

		public static bool isSignedIn() { return false; }
		public static void authenticate() { Ask("authenticate()"); }
		public static void signOut() { Ask("signOut()"); }
		public static void showLeaderboards() { Ask("showLeaderboards()"); }
		public static void showAchievements() { Ask("showAchievements()"); }
		public static void unlockAchievement(string achievementId) { Ask("unlockAchievement(" + achievementId + ")"); }
	}
}
