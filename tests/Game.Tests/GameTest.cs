using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;
using UnityEngine;

/// <summary>
/// Base of the tests: a fresh engine, the game's static state as at start, and the host's scenes.
/// </summary>
public abstract class GameTest
{
	static Dictionary<FieldInfo, object> initialStatics;

	protected GameTest ()
	{
		Engine.Reset ();
		RestoreStatics ();
		Layouts.RegisterAll ();
	}

	static void RestoreStatics ()
	{
		var fields = typeof (StaticVariables).Assembly.GetTypes ()
			.Where (t => t.Namespace == null || !t.Namespace.StartsWith ("UnityEngine"))
			.Where (t => !t.IsGenericTypeDefinition)
			.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where (f => !f.IsLiteral && !f.IsInitOnly);
		if (initialStatics == null) {
			initialStatics = fields.ToDictionary (f => f, f => Copy (f.GetValue (null)));
			return;
		}
		foreach (var f in fields)
			f.SetValue (null, Copy (initialStatics [f]));
	}

	static object Copy (object value)
	{
		return value is IList list && !(value is Array) ? Activator.CreateInstance (value.GetType (), list) : value;
	}

	/// <summary>Loads a scene as the host does and runs its first frames.</summary>
	protected static void Open (string scene, float seconds = 0.1f)
	{
		Engine.LoadScene (scene);
		Engine.Run (seconds);
	}

	/// <summary>Taps the active button of that name, as the host's click does.</summary>
	protected static void Click (string name, float seconds = 1f)
	{
		var button = Engine.Objects.Where (o => o && o.activeInHierarchy && o.name == name)
			.Select (o => o.GetComponent<UnityEngine.UI.Button> ()).First (Build.Tappable);
		button.onClick.Invoke ();
		Engine.Run (seconds);
	}

	/// <summary>Runs the game frame by frame until done, at most that many seconds.</summary>
	protected static void RunUntil (Func<bool> done, float seconds, float dt = 1f / 30)
	{
		for (float t = 0; t < seconds && !done (); t += dt)
			Engine.Step (dt);
		Assert.True (done ());
	}

	protected static void BackKey (float seconds = 1f)
	{
		Input.PressKey (KeyCode.Escape);
		Engine.Run (seconds);
	}

	protected static GameObject Find (string name)
	{
		return Engine.Objects.FirstOrDefault (o => o && o.name == name);
	}

	protected static bool Shown (string name)
	{
		return Find (name).activeInHierarchy;
	}

	protected static string TextOf (string name)
	{
		var o = Find (name);
		var text = o.GetComponent<UnityEngine.UI.Text> ();
		return text ? text.text : o.GetComponent<TextMesh> ().text;
	}
}
