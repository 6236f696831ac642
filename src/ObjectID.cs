using UnityEngine;

/// <summary>
/// On every prop: its type, which gives its score and mass, and its hit state.
/// </summary>
public class ObjectID : MonoBehaviour
{
	public e_OBJECT_TYPE mObjectType;
	public GameObject mg_Particle;
	public bool mb_IsCollided;
	public GameObject[] _childrenObjects;

	public int getScoreForObjectType ()
	{
		return 0;
	}

	public float getMassBasedOnObjectType ()
	{
		return 1f;
	}
}
