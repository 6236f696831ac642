/*
 * Spins a collectible bone and awards it once when the Player enters its trigger. A pickup adds 50
 * to both UI and level score, shows a sparkle for two seconds, counts the bone and plays a sound.
 * In normal levels the bone is destroyed; in the bonus bone level it hides and returns after 15
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class BoneCollectionHandler : MonoBehaviour 
{
	//public 
		public	GameObject _goSparkle, bonefake;
	//public 
	
	//private 
		private	MeshRenderer		mrend_bone;
		private	BoxCollider			mbox_bone;
		private	float				Yrot;
		/// <summary>
		/// Blocks a second pickup: cleared on the first Player contact and set again only when the
		/// bone reappears.
		/// </summary>
		private bool				mbhit = true;
	//private 	

	// Use this for initialization
	void Start () 
	{
		mbhit		= true;
		mbox_bone	= gameObject.GetComponent<BoxCollider>();
		mrend_bone	= gameObject.GetComponent<MeshRenderer>();
		Yrot		= transform.rotation.y;
		if(bonefake == null)
		{
			// Falls back to the first child when bonefake is unassigned, which needs at least one
			// child.
			bonefake = transform.GetChild(0).gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(StaticVariables.mGameState != e_GAME_STATE.GamePlay)
			return;
		if(gameObject != null)
		{
			// Yrot rises by one each frame, and the slerp eases the bone towards 90 degrees on X
			// and Yrot degrees on Y.
			Yrot++;
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(90, Yrot,0),Time.deltaTime * 10);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player" && mbhit == true)
		{
			mbhit = false;
			//score
			UIHandler.Instance.OnScoreIncrement(50, string.Empty);
			LevelData.Instance.OnScoreIncrement(50);
			
			GameObject obj = Instantiate(_goSparkle);
			obj.transform.position = gameObject.transform.position;
			
			//For Bone Collecion Level to bring it back after 15 seconds
			if(!StaticVariables._bIsBonusBoneCollectionLevel)
			{
				Destroy(gameObject,0.1f);
			}
			else
			{
				//disable it and wait for 15 seconds to show up again
				mbox_bone.enabled			= false;
				mrend_bone.enabled			= false;	
				bonefake.GetComponent<MeshRenderer>().enabled = false;
				StartCoroutine(DelayInShowBone(15));
			}
			// The sparkle is removed after two seconds in both branches.
			Destroy(obj,2);
			LevelData.Instance.OnCollectBones();
			SoundManager.Instance.OnBoneCollection();
			
		}
	}
	
	/// <summary>
	/// Restores the collider and both renderers before mbhit, so the bone can be collected only
	/// once it is back in place.
	/// </summary>
	IEnumerator DelayInShowBone(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mbox_bone.enabled			= true;
		mrend_bone.enabled			= true;	
		bonefake.GetComponent<MeshRenderer>().enabled = true;
		mbhit = true;
	}
}
