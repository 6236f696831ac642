using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level map: a marker per target, removed when its target goes.
/// </summary>
public class MapHandler : MonoBehaviour
{
	public static MapHandler Instance;

	Dictionary<GameObject, GameObject> mMarkers = new Dictionary<GameObject, GameObject> ();

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// A marker under the map at each target's ground position (x, z).
	/// </summary>
	public void InitializeMapDatas (GameObject[] _objects)
	{
		foreach (GameObject _obj in _objects) {
			GameObject _marker = new GameObject (_obj.name + "Marker", typeof (RectTransform), typeof (Image));
			_marker.transform.SetParent (transform, false);
			_marker.transform.localPosition = new Vector3 (_obj.transform.position.x, _obj.transform.position.z, 0);
			mMarkers [_obj] = _marker;
		}
	}

	public void CheckForDestroyedObjects (GameObject _object)
	{
		if (mMarkers.ContainsKey (_object)) {
			Destroy (mMarkers [_object]);
			mMarkers.Remove (_object);
		}
	}
}
