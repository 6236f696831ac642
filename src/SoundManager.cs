using UnityEngine;

/// <summary>
/// Plays the game's music and effects; sound on or off is kept in PlayerPrefs. It sits on the
/// services object that the first scene makes and BackButtonScript keeps; every scene's layout
/// holds one, and the copy of a later scene goes before its other scripts wake.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	/// <summary>PlayerPrefs key, 1 while the sound is off.</summary>
	public static string _sSoundOff = "SoundOff";

	public AudioSource _BGSource, _FXSource;
	/// <summary>Background music; SetBGSounds counts from 1 (1 is the menu's).</summary>
	public AudioClip[] _BGClips;
	public AudioClip _BoneClip, _HitClip, _DogClip;
	/// <summary>One per star of the level-complete screen.</summary>
	public AudioClip[] _StarClips;

	void Awake ()
	{
		if (Instance) {
			// One copy only: switched off at once, so its back key and services never answer.
			gameObject.SetActive (false);
			Destroy (gameObject);
			return;
		}
		Instance = this;
	}

	bool IsSoundOn ()
	{
		return PlayerPrefs.GetInt (_sSoundOff) == 0;
	}

	/// <summary>Plays background music _index; the music already playing goes on unless _bRestart.</summary>
	public void SetBGSounds (int _index, bool _bRestart)
	{
		if (_BGSource.clip == _BGClips [_index - 1] && _BGSource.isPlaying && !_bRestart)
			return;
		_BGSource.clip = _BGClips [_index - 1];
		_BGSource.loop = true;
		if (IsSoundOn ())
			_BGSource.Play ();
	}

	/// <summary>Turns the sound off or on, music with it.</summary>
	public void OnSoundButtonClick ()
	{
		PlayerPrefs.SetInt (_sSoundOff, IsSoundOn () ? 1 : 0);
		if (IsSoundOn ())
			_BGSource.Play ();
		else
			_BGSource.Stop ();
	}

	void PlayFX (AudioClip _clip)
	{
		if (IsSoundOn ())
			_FXSource.PlayOneShot (_clip);
	}

	public void OnBoneCollection ()
	{
		PlayFX (_BoneClip);
	}

	public void OnHitSound ()
	{
		PlayFX (_HitClip);
	}

	public void OnStarEnableSound (int _star)
	{
		PlayFX (_StarClips [_star]);
	}

	public void DogSound ()
	{
		PlayFX (_DogClip);
	}
}
