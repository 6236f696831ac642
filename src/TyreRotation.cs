using UnityEngine;

public class TyreRotation : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (StaticVariables.mGameState != e_GAME_STATE.GamePlay) {
			return;
		}
		// Turns by 10 degrees per frame, so spin speed depends on frame rate.
		gameObject.transform.Rotate (Vector3.right*10);
	}
}
