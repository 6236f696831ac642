using UnityEngine;

/// <summary>
/// Empty; holds no behaviour.
/// </summary>
public class SettingsUIAnimation : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () {
	
	}
}
