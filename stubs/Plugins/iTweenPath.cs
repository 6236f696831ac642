// Stand-in of iTween's iTweenPath component: a named list of world-space nodes that a scene holds, looked up by name for iTween.MoveTo's "path".
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// Paths register when they wake or are enabled; the name is read at look-up, so a layout may set it after adding the component.
	static readonly List<iTweenPath> paths = new List<iTweenPath>();

	void Awake() { Register(); }
	void OnEnable() { Register(); }

	void Register()
	{
		paths.RemoveAll(p => p == null);
		if (!paths.Contains(this)) paths.Add(this);
	}

	/// <summary>The nodes of the live path with that name (case-insensitive), or null.</summary>
	public static Vector3[] GetPath(string name)
	{
		for (int i = paths.Count - 1; i >= 0; i--)
			if (paths[i] != null && string.Equals(paths[i].pathName, name, StringComparison.OrdinalIgnoreCase))
				return paths[i].nodes.ToArray();
		Debug.Log("iTweenPath: no path named " + name);
		return null;
	}

	/// <summary>The nodes of the named path, last first.</summary>
	public static Vector3[] GetPathReversed(string name)
	{
		Vector3[] p = GetPath(name);
		if (p != null) Array.Reverse(p);
		return p;
	}
}
