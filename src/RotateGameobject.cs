using UnityEngine;

public class RotateGameobject : MonoBehaviour {

	public float _fRotateSpeed = 1f ;

	// Update is called once per frame
	void Update () {

		// Spins around local Y at _fRotateSpeed degrees per second, whatever the frame rate.
		transform.Rotate (0f, _fRotateSpeed * Time.deltaTime, 0f);
	}
}
