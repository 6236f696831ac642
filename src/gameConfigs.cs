using System.Collections.Generic;

/// <summary>
/// Remote-style switches of the game: the Continue offer and the level-complete ad delay.
/// </summary>
public class gameConfigs
{
	public static string startbutton = "true";
	public static float LcAdDelay = 1f;
}

/// <summary>
/// The levels after which the rate and share offers are made.
/// </summary>
public class GameConfigs2015
{
	public static List<int> RateLevels_ex = new List<int> { 3, 10, 20 };
	public static List<int> ShareLevels_ex = new List<int> { 5, 15, 25 };
}
