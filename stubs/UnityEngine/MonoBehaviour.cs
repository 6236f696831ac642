// Stand-in of the Unity engine (MonoBehaviour, Invoke, coroutines), for running the scripts without Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double resumeAt;
		internal Coroutine waitFor;
		internal int frame;
		internal bool done;

		internal bool Ready
		{
			get { return !done && frame != Engine.frame && (waitFor == null || waitFor.done) && Engine.now + 1e-4 >= resumeAt; }
		}

		// Runs the routine to its next yield and notes what it waits for.
		internal void Advance()
		{
			frame = Engine.frame;
			waitFor = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Engine.Report(e); done = true; return; }
				if (!more) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is WaitForSeconds w) { resumeAt = Engine.now + w.seconds; return; }
				if (y is IEnumerator inner) { stack.Push(inner); continue; }
				if (y is Coroutine c) { waitFor = c; return; }
				return;
			}
			done = true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool deferred, awoken, started, onEnabled;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Engine.routines.Add(c);
			c.Advance();
			return c;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.routines) if (c.owner == (object)this) c.done = true;
		}
	}
}
