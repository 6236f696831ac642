// Stand-in of the native dialog plug-in (rate and share pop-ups): shows nothing; each call is logged and recorded in Requests.
using System.Collections.Generic;
using UnityEngine;

public class NativePopUp : MonoBehaviour
{
	public static NativePopUp myScript;
	/// <summary>The dialogs asked for: "Rate", "Share".</summary>
	public static readonly List<string> Requests = new List<string>();

	void Awake() { myScript = this; }

	public void Show_Rate1() { Ask("Rate"); }
	public void Show_Share() { Ask("Share"); }

	static void Ask(string what)
	{
		Requests.Add(what);
		Debug.Log("NativePopUp: " + what + " dialog asked (stand-in: nothing shown)");
	}
}
