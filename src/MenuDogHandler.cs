using UnityEngine;

/// <summary>
/// The dog on the menu page: StartMenu brings it in, IniPosi puts it back where it started.
/// </summary>
public class MenuDogHandler : MonoBehaviour
{
	public static MenuDogHandler staticscript_MenuDogHandler;

	/// <summary>Where the dog stands on the menu (local position).</summary>
	public Vector3 _vMenuPosi;
	public float _fMoveTime = 1f;

	Vector3 mv_iniPosi;

	void Awake ()
	{
		staticscript_MenuDogHandler = this;
		mv_iniPosi = transform.localPosition;
	}

	public void StartMenu ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", _vMenuPosi, "time", _fMoveTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
	}

	public void IniPosi ()
	{
		iTween.Stop (gameObject);
		transform.localPosition = mv_iniPosi;
	}
}
