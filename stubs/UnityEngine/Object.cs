// Stand-in of the Unity engine (Object: null rules, Destroy, Instantiate, DontDestroyOnLoad), for running the scripts without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.DestroyLater(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}

		/// The copy is a root object where the original is in the world.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = original is Component c ? c.gameObject : original as GameObject;
			return Clone(original, src ? src.transform.position : Vector3.zero, src ? src.transform.rotation : Quaternion.identity);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Clone(original, position, rotation); }

		// Copies a GameObject (or the GameObject of a Component) with its children and components.
		// Fields that point into the original hierarchy are pointed into the copy. Awake/OnEnable of
		// the copy run after its fields are set.
		static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
			if (!src) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Engine.deferDepth++;
			try
			{
				GameObject copy = CopyTree(src, map, null);
				copy.name = src.name + "(Clone)";
				copy.transform.localPosition = position;
				copy.transform.localRotation = rotation;
				foreach (var kv in map)
					if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
			}
			finally { Engine.deferDepth--; }
			Engine.FlushDeferred();
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject s, Dictionary<object, object> map, Transform parent)
		{
			var g = new GameObject(s.name);
			g.tag = s.tag;
			g.layer = s.layer;
			g.active = s.active;
			if (s.transform is RectTransform) g.AddComponent(typeof(RectTransform));
			Transform t = g.transform;
			t.localPosition = s.transform.localPosition;
			t.localRotation = s.transform.localRotation;
			t.localScale = s.transform.localScale;
			if (parent != null) { t._parent = parent; parent.children.Add(t); }
			map[s] = g;
			map[s.transform] = t;
			foreach (Component c in s.components.ToArray())
				if (!(c is Transform) && !c.destroyed)
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					g.Attach(n);
					map[c] = n;
				}
			foreach (Transform child in s.transform.children.ToArray()) CopyTree(child.gameObject, map, t);
			return g;
		}

		// Engine types: every field of their own. Game and plug-in scripts: public and
		// [SerializeField] fields, as the inspector would hold them.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Fields of game types are filtered as Unity's serializer would filter them,
					// but CopyValue then deep-copies Dictionary fields, which Unity does not
					// serialize. It also gives the copy the same object for class-typed fields
					// without [Serializable], where Unity's copy keeps whatever the field
					// initializer made.
					if (!engine && (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)
						|| !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				var n = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in (IDictionary)v) n[e.Key] = CopyValue(e.Value, map);
				return n;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System") && !(v is Delegate))
			{
				object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}
	}
}
