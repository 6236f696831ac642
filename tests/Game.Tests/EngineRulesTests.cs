/*
 * These tests check two things. The first is the daily bonus streak: they seed the bonus
 * PlayerPrefs keys, create a DailyBonusScript object, and read back the stored count, the
 * availability flag and the saved date. The second is that a food parent object survives until
 * every one of its children has been destroyed.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The daily bonus streak, and the engine rule that a destroyed object counts as gone.
/// </summary>
public class EngineRulesTests : GameTest
{
	/// <summary>
	/// A negative daysAgo writes no keys, which acts as a first launch. Otherwise the date is set
	/// daysAgo days back with the given claimed flag and count. The component is added last so that
	/// its start-up reads these values.
	/// </summary>
	static void LaunchWith (int daysAgo, int claimed, int count)
	{
		if (daysAgo >= 0) {
			PlayerPrefs.SetString (DailyBonusScript._dailyBonusDate, DateTime.Today.AddDays (-daysAgo).ToString ());
			PlayerPrefs.SetInt (DailyBonusScript._dailyBonusClaimed, claimed);
			PlayerPrefs.SetInt (DailyBonusScript._dailyBonusDaysCount, count);
		}
		new GameObject ("DailyBonus").AddComponent<DailyBonusScript> ();
	}

	/// <summary>
	/// Row two traces as follows: the last date is yesterday, claimed is 1 and the count is 2, so
	/// the count becomes 3 and the bonus is available. In row four the bonus was claimed today, so
	/// the count stays 2 and no bonus is offered.
	/// </summary>
	[Theory]
	[InlineData (-1, 0, 0, 1, true)]   // first launch
	[InlineData (1, 1, 2, 3, true)]    // claimed yesterday: the streak goes on
	[InlineData (1, 0, 2, 1, true)]    // not claimed yesterday: back to day 1
	[InlineData (0, 1, 2, 2, false)]   // already claimed today
	public void DailyBonusStreak (int daysAgo, int claimed, int count, int expectedCount, bool available)
	{
		LaunchWith (daysAgo, claimed, count);

		Assert.Equal (expectedCount, PlayerPrefs.GetInt (DailyBonusScript._dailyBonusDaysCount));
		Assert.Equal (available, DailyBonusScript.isDailyBonusAvailable);
		// In every row the saved date is rewritten to today.
		Assert.Equal (DateTime.Today, DateTime.Parse (PlayerPrefs.GetString (DailyBonusScript._dailyBonusDate)));
	}

	[Fact]
	public void FoodGroupGoesOnlyOnceAllChildrenAreEaten ()
	{
		var food = new GameObject ("Food");
		var first = new GameObject ("Bite1");
		var second = new GameObject ("Bite2");
		first.transform.SetParent (food.transform);
		second.transform.SetParent (food.transform);
		var check = food.AddComponent<CheckChildrenEaten> ();
		Engine.Step (1f / 30);

		UnityEngine.Object.Destroy (first);
		// The step lets the Destroy take effect before CheckIfEmpty counts the remaining children.
		// The next step applies whatever CheckIfEmpty did.
		Engine.Step (1f / 30);
		check.CheckIfEmpty ();
		Engine.Step (1f / 30);
		// The Unity object converts to false once it is destroyed, so one child left keeps the
		// parent alive.
		Assert.True (food);

		UnityEngine.Object.Destroy (second);
		Engine.Step (1f / 30);
		check.CheckIfEmpty ();
		Engine.Step (1f / 30);
		Assert.False (food);
	}
}
