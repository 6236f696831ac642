using UnityEngine;

/// <summary>
/// The level map: a marker per target, removed when its target goes.
/// </summary>
public class MapHandler : MonoBehaviour
{
	public static MapHandler Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void InitilaizeMapDatas (GameObject[] _objects)
	{
	}

	public void CheckForDestroyedObjects (GameObject _object)
	{
	}
}
