// Stand-in of the iTween tweening plug-in: each static call adds an iTween component to the target, which animates it in its Update.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// One running tween. A new move, scale or rotate tween replaces one of its kind running on the
/// same object, a ValueTo one with the same onupdate method; destroying the component stops it.
/// Keys of the Hashtable are read case-insensitively.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeOutSine, easeInQuart, easeInBack, easeOutBack, easeInOutBack, easeOutBounce, easeInOutBounce, easeInOutExpo, easeOutElastic, spring }
	/// <summary>
	/// Only none and pingPong are offered here; iTween's LoopType also has loop, which restarts the
	/// tween from its start each cycle.
	/// </summary>
	public enum LoopType { none, pingPong }
	enum Kind { Value, Move, MoveAdd, Path, Scale, Rotate, Shake }

	Kind kind;
	Hashtable args;
	EaseType ease;
	LoopType loop;
	float time = 1f, delay, elapsed;
	bool started, reversed, stopped, local;
	Vector3 from, to;
	int dims;			// ValueTo: 1 float, 2 Vector2, 3 Vector3
	Vector3[] nodes;	// path: the start position, then the path's nodes
	float[] dist;		// path: arc length at each node

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i].ToString()] = args[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Has(args, "path") ? Kind.Path : Kind.Move); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveAdd); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

	/// <summary>Stops every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) t.Kill();
	}

	static bool Has(Hashtable h, string key)
	{
		foreach (DictionaryEntry e in h) if (string.Equals(e.Key.ToString(), key, StringComparison.OrdinalIgnoreCase)) return true;
		return false;
	}

	static void Launch(GameObject target, Hashtable given, Kind kind)
	{
		if (target == null) return;
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in given) h[e.Key.ToString()] = e.Value;
		foreach (iTween old in target.GetComponents<iTween>())
			if (!old.stopped && Group(old.kind) == Group(kind) && (kind != Kind.Value || Equals(old.args["onupdate"], h["onupdate"])))
				old.Kill();
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = h;
		t.delay = h["delay"] != null ? F(h["delay"]) : 0f;
		t.local = h["islocal"] is bool b && b;
		object e1 = h["easetype"], l = h["looptype"];
		// With no easetype given, this stub eases linearly; iTween's default ease is easeOutExpo.
		// An unknown name also falls back to linear here.
		t.ease = e1 is EaseType et ? et : e1 is string es && Enum.TryParse(es, true, out EaseType ep) ? ep : EaseType.linear;
		t.loop = l is LoopType lt ? lt : l is string ls && Enum.TryParse(ls, true, out LoopType lp) ? lp : LoopType.none;
	}

	static int Group(Kind k) { return k == Kind.MoveAdd || k == Kind.Path ? (int)Kind.Move : (int)k; }

	void Kill()
	{
		stopped = true;
		Destroy(this);
	}

	static float F(object o) { return System.Convert.ToSingle(o); }

	/// <summary>
	/// ValueTo values are read here only as a float, a Vector2 or a Vector3. iTween's ValueTo also
	/// tweens Color and Rect values; any other object is converted with Convert.ToSingle here and
	/// throws if it can't be.
	/// </summary>
	static Vector3 Vec(object o, out int n)
	{
		if (o is Vector3 v3) { n = 3; return v3; }
		if (o is Vector2 v2) { n = 2; return new Vector3(v2.x, v2.y, 0f); }
		n = 1;
		return new Vector3(o == null ? 0f : F(o), 0f, 0f);
	}

	/// <summary>The target given by a Vector3 or Transform under key, with x/y/z keys overriding its parts.</summary>
	Vector3 Target(string key, Vector3 start, Func<Transform, Vector3> fromTransform)
	{
		object o = args[key];
		Vector3 v = o is Transform tr ? fromTransform(tr) : o is Vector3 p ? p : start;
		if (args["x"] != null) v.x = F(args["x"]);
		if (args["y"] != null) v.y = F(args["y"]);
		if (args["z"] != null) v.z = F(args["z"]);
		return v;
	}

	Vector3 Position
	{
		get { return local ? transform.localPosition : transform.position; }
		set { if (local) transform.localPosition = value; else transform.position = value; }
	}

	/// <summary>Takes the start values when the delay is over.</summary>
	void Begin()
	{
		float length = 0f;
		switch (kind)
		{
		case Kind.Value:
			from = Vec(args["from"], out int n1);
			to = Vec(args["to"], out int n2);
			dims = Math.Max(n1, n2);
			break;
		case Kind.Move:
			from = Position;
			to = Target("position", from, tr => local ? tr.localPosition : tr.position);
			break;
		case Kind.MoveAdd:
			from = Position;
			to = from + Target("amount", Vector3.zero, tr => tr.position);
			break;
		case Kind.Scale:
			from = transform.localScale;
			to = Target("scale", from, tr => tr.localScale);
			break;
		case Kind.Rotate:
			from = local ? transform.localEulerAngles : transform.eulerAngles;
			Vector3 r = Target("rotation", from, tr => local ? tr.localEulerAngles : tr.eulerAngles);
			to = from + new Vector3(Turn(from.x, r.x), Turn(from.y, r.y), Turn(from.z, r.z));
			break;
		case Kind.Shake:
			from = Position;
			to = Target("amount", Vector3.zero, tr => tr.position);
			break;
		case Kind.Path:
			Vector3[] p = args["path"] as Vector3[] ?? new Vector3[0];
			nodes = new Vector3[p.Length + 1];
			dist = new float[p.Length + 1];
			nodes[0] = Position;
			Array.Copy(p, 0, nodes, 1, p.Length);
			for (int i = 1; i < nodes.Length; i++) dist[i] = dist[i - 1] + (nodes[i] - nodes[i - 1]).magnitude;
			length = dist[nodes.Length - 1];
			break;
		}
		if (kind != Kind.Path) length = (to - from).magnitude;
		if (args["speed"] != null && kind != Kind.Shake)
		{
			float speed = F(args["speed"]);
			time = speed > 0f ? length / speed : 0f;
		}
		else if (args["time"] != null) time = F(args["time"]);
	}

	/// <summary>The shortest turn from one angle to another, in degrees.</summary>
	static float Turn(float a, float b)
	{
		float d = (b - a) % 360f;
		return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
	}

	/// <summary>Euler angles that face along dir (y up).</summary>
	public static Vector3 LookAngles(Vector3 dir)
	{
		float flat = MathF.Sqrt(dir.x * dir.x + dir.z * dir.z);
		return new Vector3(-MathF.Atan2(dir.y, flat) * 180f / MathF.PI, MathF.Atan2(dir.x, dir.z) * 180f / MathF.PI, 0f);
	}

	void Update()
	{
		if (stopped || this == null) return;
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			started = true;
			Begin();
			Call("onstart", args["onstartparams"]);
			if (stopped) return;
		}
		elapsed += Time.deltaTime;
		float p = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		if (p < 1f)
		{
			Call("onupdate", Apply(reversed ? 1f - p : p));
			return;
		}
		Call("onupdate", Apply(reversed ? 0f : 1f));
		if (stopped) return;
		if (loop == LoopType.none) Kill();	// Destroy waits for the frame's end
		Call("oncomplete", args["oncompleteparams"]);
		if (stopped) return;
		elapsed = time > 0f ? elapsed - time : 0f;
		if (loop == LoopType.pingPong) reversed = !reversed;
	}

	/// <summary>Sets the state at progress p (0 start, 1 end) and returns the onupdate argument.</summary>
	object Apply(float p)
	{
		float e = p <= 0f || p >= 1f ? p : Ease(ease, p);
		Vector3 v = p >= 1f ? to : p <= 0f ? from : from + (to - from) * e;
		switch (kind)
		{
		case Kind.Value:
			if (!Has(args, "onupdateparams"))
				return dims == 1 ? (object)v.x : dims == 2 ? (object)new Vector2(v.x, v.y) : v;
			break;
		case Kind.Move: case Kind.MoveAdd: Position = v; break;
		case Kind.Scale: transform.localScale = v; break;
		case Kind.Rotate: if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
		case Kind.Shake:
			float k = 1f - p;
			Position = from + new Vector3(to.x * Shake(k), to.y * Shake(k), to.z * Shake(k));
			break;
		case Kind.Path:
			// This stub walks the path in straight segments between the nodes, spaced by arc
			// length. iTween moves along a curved Catmull-Rom spline through the nodes, so the
			// same path bends differently here. Orientation follows the current segment rather
			// than looking ahead along the curve.
			int last = nodes.Length - 1, i = 0;
			if (last == 0) { Position = nodes[0]; break; }
			float s = Math.Max(0f, Math.Min(dist[last], e * dist[last]));
			while (i < last - 1 && (dist[i + 1] < s || dist[i + 1] == dist[i])) i++;
			while (i > 0 && dist[i + 1] == dist[i]) i--;
			float seg = dist[i + 1] - dist[i];
			Position = seg > 0f ? nodes[i] + (nodes[i + 1] - nodes[i]) * ((s - dist[i]) / seg) : nodes[i + 1];
			if (seg > 0f && args["orienttopath"] is bool o && o)
			{
				Vector3 a = LookAngles((nodes[i + 1] - nodes[i]) * (reversed ? -1f : 1f));
				if (local) transform.localEulerAngles = a; else transform.eulerAngles = a;
			}
			break;
		}
		return args["onupdateparams"];
	}

	static float Shake(float k) { return k <= 0f ? 0f : UnityEngine.Random.Range(-k, k); }

	/// <summary>Calls the method named by args[key] on every component of its target object (key + "target", default this one).</summary>
	void Call(string key, object arg)
	{
		string method = args[key] as string;
		if (string.IsNullOrEmpty(method)) return;
		GameObject target = args[key + "target"] as GameObject ?? gameObject;
		if (target == null || !target.activeInHierarchy) return;
		foreach (MonoBehaviour c in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = Find(c.GetType(), method);
			if (m == null || c == null) continue;
			ParameterInfo[] ps = m.GetParameters();
			try { m.Invoke(c, ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) }); }
			catch (TargetInvocationException x) { ExceptionDispatchInfo.Capture(x.InnerException).Throw(); }
		}
	}

	static MethodInfo Find(Type type, string name)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && m.GetParameters().Length <= 1) return m;
		return null;
	}

	static object Convert(object v, Type t)
	{
		if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
		if (t.IsInstanceOfType(v)) return v;
		if (v is Vector2 v2 && t == typeof(Vector3)) return new Vector3(v2.x, v2.y, 0f);
		if (v is Vector3 v3 && t == typeof(Vector2)) return new Vector2(v3.x, v3.y);
		if (t == typeof(int) && v is float f) return (int)MathF.Round(f);
		return System.Convert.ChangeType(v, t);
	}

	/// <summary>Eased progress for t in (0, 1).</summary>
	static float Ease(EaseType type, float t)
	{
		const float c1 = 1.70158f, c2 = c1 * 1.525f, c3 = c1 + 1f, pi = MathF.PI;
		switch (type)
		{
		case EaseType.easeInOutSine: return (1f - MathF.Cos(pi * t)) / 2f;
		case EaseType.easeOutSine: return MathF.Sin(t * pi / 2f);
		case EaseType.easeInQuart: return t * t * t * t;
		case EaseType.easeInBack: return c3 * t * t * t - c1 * t * t;
		case EaseType.easeOutBack: t -= 1f; return 1f + c3 * t * t * t + c1 * t * t;
		case EaseType.easeInOutBack:
			return t < 0.5f ? (2f * t) * (2f * t) * ((c2 + 1f) * 2f * t - c2) / 2f
				: ((2f * t - 2f) * (2f * t - 2f) * ((c2 + 1f) * (2f * t - 2f) + c2) + 2f) / 2f;
		case EaseType.easeOutBounce: return Bounce(t);
		case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
		case EaseType.easeInOutExpo: return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, 10f - 20f * t)) / 2f;
		case EaseType.easeOutElastic: return MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - 0.75f) * 2f * pi / 3f) + 1f;
		case EaseType.spring: return 1f - MathF.Cos(4.5f * pi * t) * MathF.Pow(1f - t, 2.2f);
		default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d) return n * t * t;
		if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
