using UnityEngine;

/// <summary>
/// Plays the game's music and effects; sound on or off is kept in PlayerPrefs.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Insatnce;

	void Awake ()
	{
		Insatnce = this;
	}

	public void SetBGSounds (int _index, bool _loop)
	{
	}

	public void OnSoundButtonClick ()
	{
	}

	public void OnBoneCollection ()
	{
	}

	public void OnHitSound ()
	{
	}

	public void OnStarEnableSound (int _star)
	{
	}

	public void DogSound ()
	{
	}
}
