using UnityEngine;

/// <summary>
/// Sends the catching dog to the catch point a ball is heading for.
/// </summary>
public class DogCatchManager : MonoBehaviour
{
	public static DogCatchManager staticscript_dogCatch;

	/// <summary>
	/// The catch points, in the order of e_dogCatch_Posi; the ball's ray names the one it hits.
	/// </summary>
	public Transform[] mt_catchPoints;
	public float mf_runTime = 0.5f;

	GameObject mg_dog;

	void Awake ()
	{
		staticscript_dogCatch = this;
	}

	/// <summary>
	/// The catching dog is the player's, which LevelManager spawns.
	/// </summary>
	void Start ()
	{
		mg_dog = GameObject.FindGameObjectWithTag ("Player");
	}

	/// <summary>
	/// The dog runs below the named catch point; a name that is no catch point leaves it.
	/// </summary>
	public void BallPosition (string _hitName)
	{
		for (int i = 0; i < mt_catchPoints.Length; i++) {
			if (mt_catchPoints [i].name == _hitName) {
				StaticVariablesZenraro.enum_dogCatchPosi = (e_dogCatch_Posi)i;
				StaticVariablesZenraro.enum_dogCatchState = e_dogCatch_State.Running;
				Vector3 _posi = mt_catchPoints [i].position;
				_posi.y = mg_dog.transform.position.y;
				iTween.MoveTo (mg_dog, iTween.Hash ("position", _posi, "time", mf_runTime));
			}
		}
	}
}
