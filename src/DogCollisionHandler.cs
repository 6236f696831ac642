/*
 * Handles what happens when the dog's physics body hits or passes through other objects in the
 * level. OnCollisionEnter sorts the struck object by tag. Hitting a car ends the level, while a
 * tagged prop is given a Rigidbody if it lacks one, has its particle effect shown, gets pushed
 * along the dog's facing direction and is passed to CheckForScoring. OnTriggerEnter collects coins
 * into the saved coin total and removes them. Scoring and prop setup both read the prop's ObjectID
 * component, so every prop tag handled here expects one on the struck object.
 */
using UnityEngine;

public class DogCollisionHandler : MonoBehaviour {
	
	GameObject _ShadowObj;
	public ForceMode _forceMode=ForceMode.Impulse;

	void Start () {
		
	}

	/// <summary>
	/// Unity calls this once per new contact. A tag matches at most one branch, and any tag not
	/// listed falls through with no effect.
	/// </summary>
	void OnCollisionEnter(Collision _col)
	{
		// Untagged scenery such as floors and walls returns at once, before any of the string
		// comparisons below.
		if (_col.transform.tag == "Untagged") {
			return;
		}

		// A "Car" hit adds one to a saved counter and fails the level, while "AICARS" at the end
		// only fails the level.
		if (_col.transform.tag == "Car") {
			// The counter is read and written under the same PlayerPrefs key, so it lasts between
			// sessions: a stored 2 becomes 3 after this hit.
			int catCarAchievements = PlayerPrefs.GetInt("Cat_CarAchievements") + 1;
			PlayerPrefs.SetInt("Cat_CarAchievements", catCarAchievements);
			UIHandler.Instance.ShowLevelFailed();
		}else if(_col.transform.tag == "Books"){
			
			// Every prop branch from here to "SoccerBall" runs the same four steps, and only the
			// push strength differs. The steps are: read ObjectID, make sure the prop has physics,
			// show its particle and push it, then score.
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			// Physics is set up only the first time. A prop that already has a Rigidbody keeps its
			// mass and drag and is only pushed again. The drag passed here is 0, not the method's
			// default of 0.1.
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			// mg_Particle is optional per prop. On a repeat hit it is set active again, which
			// changes nothing if it is still on.
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			// The force is the dog's forward vector times 10, applied at the first contact point
			// so the prop can spin as well as slide. With no ForceMode given, Unity uses
			// ForceMode.Force, which scales the push by the physics timestep.
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			// Scoring comes after the push, so the prop moves even when this hit adds no score.
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Light") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Computer") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Chair") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			// Chairs alone get a push of 25 instead of 10.
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*25f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "PlantPot") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Speakers") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Pot") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Vessels") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Cups") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Plates") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Bottles") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Barrel") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "MailBox") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Wheel") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "HayStack") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Crate") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Box") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Dustbin") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Flower") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Cone") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "FruitBowl") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "Teapot") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if (_col.transform.tag == "SoccerBall") {
			ObjectID _objID=_col.transform.GetComponent<ObjectID>();
			
			if(_col.gameObject.GetComponent<Rigidbody>()==null)
			{
				SetRigidBodyAndDrag(_col.gameObject,0f);	
			}
			
			if(_objID.mg_Particle!=null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			
			_col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition( transform.forward*10f,_col.contacts[0].point);
			CheckForScoring(_col.gameObject);
		}else if(_col.transform.tag=="AICARS"){
			UIHandler.Instance.ShowLevelFailed();
		}
	}

	/// <summary>
	/// Only trigger colliders reach this method. Coins are found by tag, and any other trigger is
	/// ignored.
	/// </summary>
	void OnTriggerEnter(Collider _col)
	{
		if(_col.gameObject.tag=="Coin")
		{
			// Each coin adds a flat 10 to the saved total under the key held in
			// StaticVariables._sTotalCoins, so a stored 40 becomes 50.
			int _totalCoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins)+10;
			PlayerPrefs.SetInt (StaticVariables._sTotalCoins, _totalCoins);
			LevelManager.Instance.ShowCoinParticle (_col.transform.position);
			// The same pickup is also reported to the level's own data through OnCollectBones,
			// apart from the saved total.
			LevelData.Instance.OnCollectBones ();
			// MapHandler may be absent in a scene, so it is told about the removed coin only when
			// its instance exists.
			if (MapHandler.Instance) {
				MapHandler.Instance.CheckForDestroyedObjects (_col.gameObject);
			}
			// The coin's collider component is removed first, and the object itself follows 0.1
			// seconds later. This way no second trigger can be raised during that delay.
			Destroy(_col);
			Destroy(_col.gameObject,0.1f);
		}
	}

	void OnTriggerExit(Collider _col)
	{
	
	}

	/// <summary>
	/// Adds a Rigidbody only if none is present, then sets its mass and turns on the object's
	/// Collider. The object must already carry a Collider, because none is added here.
	/// </summary>
	void SetMassAndAddColliderForObject(GameObject _obj,float mass=1)
	{
		if(_obj.GetComponent<Rigidbody>()==null)
		{
			_obj.AddComponent<Rigidbody>();
		}
		
		
		Rigidbody _rb=_obj.GetComponent<Rigidbody>();
		// The mass is set whether or not the Rigidbody was just created, so a child that already
		// had physics still takes its mass from its type.
		_rb.mass=mass;
		_obj.GetComponent<Collider>().enabled=true;
	}

	/// <summary>
	/// Awards a prop's score once for its lifetime. The mb_IsCollided flag on its ObjectID stops
	/// every later hit from scoring again.
	/// </summary>
	void CheckForScoring(GameObject _obj)
	{
		ObjectID _objID=_obj.GetComponent<ObjectID>();

		if(!_objID.mb_IsCollided)
		{
			// The flag is set before the score check. A prop whose type scores 0 is marked too, so
			// it will never score on later hits.
			_objID.mb_IsCollided=true;
			// getScoreForObjectType is called again for each use below, so it is expected to
			// return the same value each time.
			if(_objID.getScoreForObjectType()!=0)
			{
				// The UI gets the score with an empty label, and LevelData adds the same amount to
				// the level's total.
				UIHandler.Instance.OnScoreIncrement(_objID.getScoreForObjectType(), string.Empty);
				LevelData.Instance.OnScoreIncrement(_objID.getScoreForObjectType());
				if (MapHandler.Instance) {
					MapHandler.Instance.CheckForDestroyedObjects (_obj);
				}
				// The hit is recorded by ObjectID's mObjectType. Only scoring props are recorded,
				// since this sits inside the non-zero score check.
				LevelData.Instance.OnHitObjects(_objID.mObjectType);
			}
		}


	}

	/// <summary>
	/// Turns a static prop into a physics body. Its mass comes from its ObjectID type. If ObjectID
	/// lists child objects, each child gets its own Rigidbody and drag too, and the parent's body
	/// takes the push.
	/// </summary>
	void SetRigidBodyAndDrag(GameObject _obj,float drag = 0.1f)
	{
		ObjectID _objIDR=_obj.GetComponent<ObjectID>();
		if(_objIDR==null)
		{
			Debug.Log(_obj.name);
		}

		// Every child and the parent get the same mass, so a prop split into three children weighs
		// four times its type mass in total.
		float massForObject=_objIDR.getMassBasedOnObjectType();
		
		// A null or empty child list skips the loop, and only the parent gets physics.
		if(_objIDR._childrenObjects!=null && _objIDR._childrenObjects.Length>0)
		{
			foreach(GameObject _childObj in _objIDR._childrenObjects)
			{
				SetMassAndAddColliderForObject(_childObj,massForObject);
				// Each child's drag is set after SetMassAndAddColliderForObject, since that call
				// is what ensures the Rigidbody exists.
				_childObj.GetComponent<Rigidbody>().drag=drag;
			}
		}
		// The parent is set up last, so its own Rigidbody exists by the time the caller pushes it.
		SetMassAndAddColliderForObject(_obj,massForObject);
		_obj.GetComponent<Rigidbody>().drag=drag;
		
	}

}
