// Stand-in of the in-app billing service: every purchase is logged, recorded in Requests and answered unpaid, unless a test has set the answer.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
	/// <summary>The product ids asked for, in order.</summary>
	public static readonly List<string> Requests = new List<string>();
	static bool paid;

	/// <summary>For tests only: the answer the following purchases get.</summary>
	public static void AnswerPaidForTests(bool answer) { paid = answer; }

	/// <summary>Asks to buy productId; onResult gets at once whether it was paid.</summary>
	public static void Purchase(string productId, Action<bool> onResult)
	{
		Requests.Add(productId);
		Debug.Log("Billing: purchase of " + productId + " asked, answered " + (paid ? "paid" : "unpaid") + " (stand-in: no store)");
		if (onResult != null) onResult(paid);
	}
}
