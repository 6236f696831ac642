/*
 * Fades a Text's alpha to zero over _fColorReduceTime seconds after a 0.5 s wait, starting from
 * its colour at Start; without a Text component nothing runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextFadeOut : MonoBehaviour 
{
	private Text _text;
	private Color _textColor;
	public float _fColorReduceTime = 1f;
	
	// Use this for initialization
	void Start () 
	{
		_text = GetComponent<Text> ();
		if (_text != null) {
			_textColor = _text.color;
			StartCoroutine (fadeOut (0.5f));
		}
	}
	
	IEnumerator fadeOut(float WaitTime)
	{
		yield return new WaitForSeconds(WaitTime);
		while (_text.color.a > 0)
		{
			_textColor.a -= Time.deltaTime/_fColorReduceTime;
			_text.color = _textColor;
			yield return null;
		}
	}
}
