// Stand-in of the Unity engine (GameObject, Component, Behaviour), for running the scripts without Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep;
		internal Transform _transform;
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is accepted as the layer here, while Unity logs an error for values outside 0 to
		/// 31.
		/// </summary>
		public int layer { get; set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			Engine.Register(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && active && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			active = value;
			Engine.RefreshTree(this);
		}
		/// <summary>
		/// Tags are plain strings here, so any tag can be set, compared and searched for without
		/// complaint. Unity reports an error for a tag not defined in its tag manager.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.Added(m);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in rc.types)
					if (GetComponent(need) == null) AddComponent(need);
			if (type == typeof(RectTransform)) return ToRect();
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour m) Engine.Refresh(m);
			return c;
		}

		// UI objects carry a RectTransform in place of the Transform.
		RectTransform ToRect()
		{
			if (_transform is RectTransform had) return had;
			Transform old = _transform;
			var r = new RectTransform { gameObject = this };
			r.localPosition = old.localPosition; r.localRotation = old.localRotation; r.localScale = old.localScale;
			r._parent = old._parent;
			if (old._parent != null) old._parent.children[old._parent.children.IndexOf(old)] = r;
			r.children.AddRange(old.children);
			foreach (Transform ch in r.children) ch._parent = r;
			components[components.IndexOf(old)] = r;
			old.destroyed = true;
			_transform = r;
			return r;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> list, bool inactive)
		{
			if (!inactive && !g.activeInHierarchy) return;
			list.AddRange(g.GetComponents<T>());
			foreach (Transform ch in g._transform.children) Collect(ch.gameObject, list, inactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = _transform; t != null; t = t._parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		/// <summary>
		/// Only an exact name match on an active object is found, so a path such as "Parent/Child",
		/// which Unity's Find accepts, is matched here as one whole name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.Objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.Objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour m) Engine.Refresh(m);
			}
		}
	}
}
