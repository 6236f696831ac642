// Stand-in of the Unity engine (Animator, Animation, AnimationClip, AnimationCurve), for running the scripts without Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	/// Plays nothing.
	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed { get; set; } = 1f;
	}

	/// Legacy animation: plays nothing.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// The clip's state (made on first use).
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		public void CrossFade(string animation) { }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[System.Serializable]
	public class AnimationCurve
	{
		public List<Keyframe> keys = new List<Keyframe>();
		public AnimationCurve(params Keyframe[] keys) { this.keys.AddRange(keys); }
		/// Linear between the keys (sorted by time), clamped outside them.
		public float Evaluate(float time)
		{
			if (keys.Count == 0) return 0f;
			var k = new List<Keyframe>(keys);
			k.Sort((a, b) => a.time.CompareTo(b.time));
			if (time <= k[0].time) return k[0].value;
			for (int i = 1; i < k.Count; i++)
				if (time <= k[i].time)
				{
					float span = k[i].time - k[i - 1].time;
					return span <= 0 ? k[i].value : Mathf.Lerp(k[i - 1].value, k[i].value, (time - k[i - 1].time) / span);
				}
			return k[k.Count - 1].value;
		}
	}
}
