/*
 * Turns the object back and forth with iTween on a loop driven by Invoke, starting from its
 * starting local rotation and going to local y 180. While it is turned, it fails the level if the
 * dog does anything but idle or eat. Random.Range(0, 1) uses the integer overload, which excludes
 * the maximum and returns 0. The turn therefore starts 3 s after Awake and takes 3 s, with
 * checking from 1.25 s into the turn. It turns back after 5 s, checking stops 0.5 s into the 2 s
 * return, and the next turn comes 5 s later.
 */
using UnityEngine;

public class LevelCharacterRotationHandler : MonoBehaviour
{

	Vector3 _startingRotationAngles;

	bool isCheckForLF;
	void Awake ()
	{
		_startingRotationAngles = transform.localEulerAngles;
		float _Time = Random.Range (0, 1) + 3.0f;
		Invoke ("RotateToDirection", _Time);
	}

	void RotateToDirection ()
	{


		iTween.RotateTo (this.gameObject, iTween.Hash ("y", 180, "time", 3.0f, "easetype", iTween.EaseType.linear, "islocal", true));
		float rotationBackTime = Random.Range (0, 1) + 5.0f;
		Invoke ("RotateBack", rotationBackTime);
		Invoke ("CheckForLevelFailed", 1.25f);
	}

	void RotateBack ()
	{

		iTween.RotateTo (this.gameObject, iTween.Hash ("rotation", _startingRotationAngles, "time", 2.0f, "easetype", iTween.EaseType.linear, "islocal", true));

		float RotationTimeForward = Random.Range (0, 1) + 5.0f;
		Invoke ("RotateToDirection", RotationTimeForward);
		Invoke ("StopCheckingLevelFailed", 0.5f);
	}

	void CheckForLevelFailed ()
	{
		isCheckForLF = true;
	}

	void StopCheckingLevelFailed ()
	{
		isCheckForLF = false;
	}

	/// <summary>
	/// Runs every frame while the check window is open, so ShowLevelFailed can be called on each
	/// frame until the game state leaves GamePlay.
	/// </summary>
	void Update ()
	{

		if (isCheckForLF) {
			if (StaticVariables.mGameState == e_GAME_STATE.GamePlay) {
				if (StaticVariables.mDogAnimationType != e_DOG_ANIMATION_TYPE.Idle && StaticVariables.mDogAnimationType != e_DOG_ANIMATION_TYPE.Eat) {
					UIHandler.Instance.ShowLevelFailed ();
				}
			}


		}
	}
}
