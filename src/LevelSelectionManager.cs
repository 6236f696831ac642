using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The dog-selection scene's page handler: store page, back key and level choice.
/// </summary>
public class LevelSelectionManager : MonoBehaviour
{
	public static LevelSelectionManager Instance;

	public GameObject _StorePage;

	/// <summary>
	/// Each of LevelManager's level lists, by field name, with the gameplay scene of its levels.
	/// </summary>
	static readonly string[,] _LevelScenes = {
		{ "_FreeRoamLawn", "FreeRoamLawn" },
		{ "_FreeRoamRiver", "FreeRoamRiver" },
		{ "_FreeRoamRural", "FreeRoamRural" },
		{ "_BallThrow", "BallThrow" },
		{ "_Trampoline", "Trampoline" },
		{ "_Hurdle", "HurdleScene" },
		{ "_WaterTile", "TileLevelScene" },
	};

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		StaticVariables.mCurrentScene = e_SCENE_STATE.LevelSelection;
	}

	/// <summary>
	/// "Store" opens the store page; "Back" closes it or, with no page open, goes back to the
	/// menu; a level number that is unlocked becomes the current level.
	/// </summary>
	public void OnButtonClick (string _btnName)
	{
		int level;
		if (_btnName == "Store") {
			_StorePage.SetActive (true);
			StaticVariables.mMenuState = e_MENUSTATE.Store;
		} else if (_btnName == StaticVariables._backButtonString) {
			if (StaticVariables.mMenuState == e_MENUSTATE.Store) {
				_StorePage.SetActive (false);
				StaticVariables.mMenuState = e_MENUSTATE.DogSelection;
			} else {
				StaticVariables._sSceneToLoad = "Menu";
				SceneManager.LoadScene ("LoadingScene");
			}
		} else if (int.TryParse (_btnName, out level) && level <= PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsDetails)) {
			StaticVariables._iCurrentLevel = level;
		}
	}

	/// <summary>
	/// The gameplay scene of a level. LevelManager's constructor fills its private lists, so an
	/// instance made here, with no object and no Awake, holds them.
	/// </summary>
	public string GetLevelScene (int _level)
	{
		LevelManager lists = new LevelManager ();
		for (int i = 0; i < _LevelScenes.GetLength (0); i++) {
			FieldInfo field = typeof(LevelManager).GetField (_LevelScenes [i, 0], BindingFlags.Instance | BindingFlags.NonPublic);
			if (((List<int>)field.GetValue (lists)).Contains (_level))
				return _LevelScenes [i, 1];
		}
		return null;
	}
}
