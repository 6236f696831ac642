/*
 * Eases this object's position toward the _pos transform every frame. One second after Awake it
 * fades the alpha of _BlurImg from 0 to 0.6 over two seconds, and Instance exposes the active
 * handler to other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCameraHandler : MonoBehaviour
{
    public static MenuCameraHandler Instance;
    public Transform _pos;

    bool isUpdateBlur;
    float _fBlurVal;
    public Image _BlurImg;

    public float _fSpeed = 1;
    public float _fBlurSpeeed = 1;

    void Awake()
    {
        Instance = this;
        Invoke("EnableBlur", 1f);
        Invoke("EnableBlurUI", 1f);
    }

    void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void OnDisable()
    {
        if (Instance != null)
        {
            Instance = null;
        }
    }

	void Update () {
        // Lerp by deltaTime*_fSpeed covers a fixed share of the remaining gap each frame. At 60
        // fps and speed 1 that is about 1/60, so the motion slows as it nears the target.
        transform.position = Vector3.Lerp(transform.position, _pos.position, Time.deltaTime * _fSpeed);
	}

    void EnableBlur()
    {
    }

    void EnableBlurUI()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 0.6f, "time", 2, "easetype", iTween.EaseType.linear, "onupdate", "UpdateBlur", "onupdatetarget", this.gameObject));
    }

    public void UpdateBlur(float _opacity)
    {
        _BlurImg.color = new Color(_BlurImg.color.r, _BlurImg.color.g, _BlurImg.color.b, _opacity);
    }
}
