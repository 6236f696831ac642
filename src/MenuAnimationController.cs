using UnityEngine;

/// <summary>
/// On each dog model of the selection scene: its five hats, glasses and ties.
/// </summary>
public class MenuAnimationController : MonoBehaviour
{
	public GameObject[] _Hats;
	public GameObject[] _Glass;
	public GameObject[] _Ties;
}
