using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene's script: opens the scene that StaticVariables._sSceneToLoad names.
/// </summary>
public class LoadingScene : MonoBehaviour
{
	public float _fLoadDelay = 0.5f;

	void Start ()
	{
		StaticVariables.mCurrentScene = e_SCENE_STATE.Loading;
		Invoke ("LoadScene", _fLoadDelay);
	}

	void LoadScene ()
	{
		SceneManager.LoadScene (StaticVariables._sSceneToLoad);
	}
}
