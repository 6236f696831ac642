// The host: plays the Unity player's part (scene layouts, frames of 1/30 s, typed commands on standard input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// One frame; every input command steps the engine by frames of this length.
	/// </summary>
	const float Dt = 1f / 30f;

	static void Main()
	{
		Layouts.RegisterAll();
		Engine.LoadScene("Menu");
		// The menu runs for half a second before the prompt appears.
		Engine.Run(0.5f);
		Console.WriteLine("Scene " + Engine.ActiveScene + ". Type help for the commands.");
		string line;
		// The loop ends when the game requests to quit, when input runs out, or on "quit".
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with "#" are skipped.
			if (a.Length == 0 || a[0].StartsWith("#")) continue;
			if (a[0] == "quit") break;
			// Only bad numbers and missing arguments are caught and echoed with "?".
			try { Do(a, line.Trim()); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line.Trim() + " (see help)"); }
		}
		if (Engine.QuitRequested) Console.WriteLine("The game quit (Application.Quit).");
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Do(string[] a, string line)
	{
		switch (a[0])
		{
			case "click":
				// Drops "click" from the trimmed line, so a name may contain spaces: "click  Play
				// Now" gives "Play Now".
				string name = line.Substring(5).Trim();
				Button b = Active().Where(g => g.name == name).Select(g => g.GetComponent<Button>())
					.FirstOrDefault(Build.Tappable);
				if (b == null) { Console.WriteLine("click: no active button named '" + name + "'"); return; }
				b.onClick.Invoke();
				Engine.Step(Dt);
				Say("clicked " + name);
				break;
			case "key":
				// The key name is parsed ignoring case, so "escape" gives Escape.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
				Input.PressKey(key);
				Engine.Step(Dt);
				Say("pressed " + key);
				break;
			case "touch":
				var p = new Vector2(F(a[1]), F(a[2]));
				// A tap is two frames: Began, then Ended.
				Finger(p, Vector2.zero, TouchPhase.Began);
				Finger(p, Vector2.zero, TouchPhase.Ended);
				Say("tapped " + p);
				break;
			case "swipe":
				Vector2 from = new Vector2(F(a[1]), F(a[2])), to = new Vector2(F(a[3]), F(a[4])), last = from;
				Finger(from, Vector2.zero, TouchPhase.Began);
				// Six Moved frames at i/6 of the way, each with its delta from the previous point.
				// From (0,0) to (60,0), every step moves 10 px, and the whole swipe takes 8
				// frames.
				for (int i = 1; i <= 6; i++)
				{
					Vector2 at = Vector2.Lerp(from, to, i / 6f);
					Finger(at, at - last, TouchPhase.Moved);
					last = at;
				}
				Finger(to, Vector2.zero, TouchPhase.Ended);
				Say("swiped " + from + " to " + to);
				break;
			case "hold":
				float secs = F(a[1]);
				// Without a position, the hold lands at the screen centre.
				var hp = a.Length >= 4 ? new Vector2(F(a[2]), F(a[3])) : new Vector2(Screen.width / 2f, Screen.height / 2f);
				Finger(hp, Vector2.zero, TouchPhase.Began);
				// For "hold 1", round(30) gives 29 Stationary frames, plus Began and Ended for 31
				// frames in all.
				for (int i = 1; i < Math.Round(secs / Dt); i++) Finger(hp, Vector2.zero, TouchPhase.Stationary);
				Finger(hp, Vector2.zero, TouchPhase.Ended);
				Say("held " + hp + " for " + secs + " s");
				break;
			case "move":
				GameObject dog = Active().FirstOrDefault(g => g.CompareTag("Player"));
				if (dog == null) { Console.WriteLine("move: no active object tagged Player"); return; }
				var d = new Vector3(F(a[1]), 0, F(a[2]));
				// Steps are at most 0.25 units: "move 1 0" gives 4 steps, and "move 0 0" gives one
				// zero step.
				int n = Math.Max(1, (int)Math.Ceiling(d.magnitude / 0.25f));
				if (d.magnitude > 0) dog.transform.rotation = Quaternion.LookRotation(d);
				// The Unity bool test on dog stops the loop if the object is destroyed mid-move.
				for (int i = 0; i < n && dog; i++)
				{
					dog.transform.position += d / n;
					Engine.Step(Dt);
				}
				Say("moved " + dog.name + (dog ? " to " + dog.transform.position : " (it is gone)"));
				break;
			case "wait":
				Engine.Run(F(a[1]));
				Say("waited " + a[1] + " s");
				break;
			case "show":
				Console.WriteLine("scene " + Engine.ActiveScene + ", game " + StaticVariables.mGameState + ", menu "
					+ StaticVariables.mMenuState + ", coins " + PlayerPrefs.GetInt(StaticVariables._sTotalCoins));
				foreach (GameObject g in Active())
				{
					Text t = g.GetComponent<Text>();
					TextMesh tm = g.GetComponent<TextMesh>();
					// Texts print only when enabled, with line breaks shown as " / ".
					if (t != null && t.enabled) Console.WriteLine("  " + g.name + ": " + t.text.Replace("\n", " / "));
					if (tm != null) Console.WriteLine("  " + g.name + ": " + tm.text.Replace("\n", " / "));
				}
				Console.WriteLine("  buttons: " + string.Join(", ", Active().Where(g => Build.Tappable(g.GetComponent<Button>())).Select(g => g.name)));
				break;
			case "prefs":
				foreach (var kv in PlayerPrefs.All) Console.WriteLine("  " + kv.Key + " = " + kv.Value);
				break;
			case "help":
				Console.WriteLine("click NAME | key Escape | touch X Y | swipe X1 Y1 X2 Y2 | hold SECONDS [X Y] | move DX DZ\n"
					+ "wait SECONDS | show | prefs | help | quit   (screen pixels, origin bottom left; frames of 1/30 s)");
				break;
			default:
				Console.WriteLine("? " + line + " (see help)");
				break;
		}
	}

	/// <summary>
	/// activeInHierarchy also drops objects whose parents are inactive.
	/// </summary>
	static IEnumerable<GameObject> Active() { return Engine.Objects.Where(g => g.activeInHierarchy); }

	static void Finger(Vector2 at, Vector2 delta, TouchPhase phase)
	{
		// A single touch with finger 0 is set for one frame.
		Input.SetTouches(new Touch { fingerId = 0, position = at, deltaPosition = delta, phase = phase });
		Engine.Step(Dt);
	}

	static void Say(string what) { Console.WriteLine("> " + what + " (scene " + Engine.ActiveScene + ")"); }
}
