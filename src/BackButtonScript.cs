/*
 * Each frame an Escape key press is sent as a back action to the handler for the current scene
 * state. The object survives scene loads, so a single instance serves every scene.
 */
using UnityEngine;

public class BackButtonScript : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad (this.gameObject);

	}
	


	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			OnBackButtonClick();
		}
	}
	/// <summary>
	/// Scene states other than Menu, LevelSelection and Gameplay leave the back press with no
	/// effect.
	/// </summary>
	private void OnBackButtonClick()
	{
		if (StaticVariables.mCurrentScene == e_SCENE_STATE.Menu) 
		{
			MenuPageHandler.Instance.OnButtonClick(StaticVariables._backButtonString);
		}
		else if (StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection) 
		{
			LevelSelectionManager.Instance.OnButtonClick(StaticVariables._backButtonString);
		}
		else if (StaticVariables.mCurrentScene == e_SCENE_STATE.Gameplay) 
		{
			UIHandler.Instance.OnButtonClick(StaticVariables._backButtonString);
		}
	}
}
