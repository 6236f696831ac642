using UnityEngine;

/// <summary>
/// The dog-selection scene's page handler: store page, back key and level choice.
/// </summary>
public class LevelSelectionManager : MonoBehaviour
{
	public static LevelSelectionManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void OnButtonClick (string _btnName)
	{
	}
}
