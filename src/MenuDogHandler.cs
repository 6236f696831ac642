using UnityEngine;

/// <summary>
/// The dog on the menu page: StartMenu brings it in, IniPosi puts it back where it started.
/// </summary>
public class MenuDogHandler : MonoBehaviour
{
	public static MenuDogHandler staticscript_MenuDogHandler;

	void Awake ()
	{
		staticscript_MenuDogHandler = this;
	}

	public void StartMenu ()
	{
	}

	public void IniPosi ()
	{
	}
}
