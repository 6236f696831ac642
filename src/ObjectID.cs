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

	/// <summary>
	/// 10 a weight class: light things 1, furniture and bins 2, heavy ones 3; none scores 0.
	/// </summary>
	public int getScoreForObjectType ()
	{
		return getWeightClass () * 10;
	}

	public float getMassBasedOnObjectType ()
	{
		return Mathf.Max (1, getWeightClass ());
	}

	int getWeightClass ()
	{
		switch (mObjectType) {
		case e_OBJECT_TYPE.none:
			return 0;
		case e_OBJECT_TYPE.Chair:
		case e_OBJECT_TYPE.Barrel:
		case e_OBJECT_TYPE.HayStack:
		case e_OBJECT_TYPE.Crate:
			return 3;
		case e_OBJECT_TYPE.Light:
		case e_OBJECT_TYPE.Computer:
		case e_OBJECT_TYPE.Speakers:
		case e_OBJECT_TYPE.PlantPot:
		case e_OBJECT_TYPE.Pot:
		case e_OBJECT_TYPE.MailBox:
		case e_OBJECT_TYPE.Wheel:
		case e_OBJECT_TYPE.Box:
		case e_OBJECT_TYPE.Dustbin:
			return 2;
		default:
			return 1;
		}
	}
}
