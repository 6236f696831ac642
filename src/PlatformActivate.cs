/*
 * Trigger placed two levels below a PlatFormManger. When a Player-tagged collider enters, it
 * starts that platform and passes itself so loop mode can disable its collider.
 */
using UnityEngine;

public class PlatformActivate : MonoBehaviour 
{
	public PlatFormManger mscript_platformManager;

	// Use this for initialization
	void Start () 
	{
		Debug.Log("root name: "+transform.parent.parent.gameObject.name);
		mscript_platformManager = transform.parent.parent.GetComponent<PlatFormManger>();
	}

	void OnTriggerEnter(Collider _enterTrig)
	{
		if(_enterTrig.gameObject.tag == "Player")
		{
			mscript_platformManager.StartPlatForm(gameObject);
		}
	}

	void OnTriggerExit(Collider _exitTrig)
	{
	}
}
