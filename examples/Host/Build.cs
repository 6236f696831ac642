using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small builders that the scene layouts share: blank objects in place of the art, UI texts,
/// images and buttons wired as the inspector would wire them.
/// </summary>
public static class Build
{
	public static GameObject Obj (string name, Transform parent = null, Vector3 position = default (Vector3), string tag = null)
	{
		var go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		go.transform.localPosition = position;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	/// <summary>A UI object (RectTransform), active or not.</summary>
	public static GameObject UI (string name, Transform parent, bool active = true)
	{
		var go = Obj (name, parent);
		go.AddComponent<RectTransform> ();
		go.SetActive (active);
		return go;
	}

	public static Text Text (string name, Transform parent, string text = "")
	{
		var t = UI (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	public static Image Image (string name, Transform parent)
	{
		return UI (name, parent).AddComponent<Image> ();
	}

	public static Button Button (string name, Transform parent, UnityAction onClick)
	{
		var b = UI (name, parent).AddComponent<Button> ();
		b.gameObject.AddComponent<Image> ();
		b.onClick.AddListener (onClick);
		return b;
	}

	/// <summary>A box collider of that size, solid or a trigger.</summary>
	public static BoxCollider Box (GameObject go, Vector3 size, bool trigger = false)
	{
		var c = go.AddComponent<BoxCollider> ();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>A button a player can tap: enabled, interactable, and its image (if any) showing.</summary>
	public static bool Tappable (Button b)
	{
		if (b == null || !b.enabled || !b.interactable)
			return false;
		var image = b.GetComponent<Image> ();
		return image == null || image.enabled;
	}
}
