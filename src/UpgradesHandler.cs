/*
 * Shows one category of dog accessories (ties, glasses or hats) in an upgrade panel. The first
 * EnableUpgrades call swaps the title out for the panel and opens the chosen category after 0.5s;
 * later calls switch category at once. Opening a category hides all three parents, then a
 * coroutine shows that category's items at zero scale and pops them in one after another.
 * DisableUpgrades reverses the panel swap. _EnabledStr records which category is showing, so
 * repeat selections do nothing.
 */
using UnityEngine;
using System.Collections;

public class UpgradesHandler : MonoBehaviour 
{
    public GameObject _HatParent;
    public GameObject _TieParent;
    public GameObject _GlassParent;

    public GameObject[] _Hats;
    public GameObject[] _Ties;
    public GameObject[] _Glasses;

    bool isVisible;

    public GameObject _UpgradeBase;
    public GameObject _titleBase;

    string _SelectedStr = string.Empty;
    string _EnabledStr = string.Empty;

    IEnumerator OnTieEnable()
    {
        _TieParent.SetActive(true);
        // Items are activated at zero scale first so none flashes at full size before its tween;
        // after a 0.05s pause each one scales up 0.1s apart, so with four items the last starts at
        // 0.35s and settles at 0.6s.
        for (int i = 0; i < _Ties.Length; i++)
        {
            _Ties[i].SetActive(true);
            _Ties[i].transform.localScale = Vector3.zero;
        }
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < _Ties.Length; i++)
        {
            iTween.ScaleTo(_Ties[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator OnGlassEnable()
    {
        _GlassParent.SetActive(true);
        for (int i = 0; i < _Glasses.Length; i++)
        {
            _Glasses[i].SetActive(true);
            _Glasses[i].transform.localScale = Vector3.zero;
        }
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < _Glasses.Length; i++)
        {
            _Glasses[i].SetActive(true);
            _Glasses[i].transform.localScale = Vector3.zero;
            iTween.ScaleTo(_Glasses[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator OnHatEnable()
    {
        _HatParent.SetActive(true);
        for (int i = 0; i < _Hats.Length; i++)
        {
            _Hats[i].SetActive(true);
            _Hats[i].transform.localScale = Vector3.zero;
        }
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < _Hats.Length; i++)
        {
            _Hats[i].SetActive(true);
            _Hats[i].transform.localScale = Vector3.zero;
            iTween.ScaleTo(_Hats[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void EnableUpgrades(string _selectedObj)
    {
        _SelectedStr = _selectedObj;
        // When the panel is already out, the category changes immediately and the panel tweens are
        // skipped.
        if (isVisible)
        {
            CheckForUpgradeToEnable();
            return;
        }
        else
        {
            // The delayed check lets the title shrink and the panel start growing first; the panel
            // tween itself waits 0.25s and then runs for 0.5s.
            Invoke("CheckForUpgradeToEnable", 0.5f);
        }

        isVisible = true;
        iTween.ScaleTo(_titleBase, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(_UpgradeBase, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack,"delay",0.25f));
    }

    void CheckForUpgradeToEnable()
    {
        // Selecting the category already shown does nothing, so its items are not animated again;
        // an unknown name still hides all parents and is recorded.
        if (_SelectedStr == _EnabledStr)
            return;

        DisableAllObjects();

        _EnabledStr = _SelectedStr;

        if (_SelectedStr == "Tie")
        {
            StartCoroutine(OnTieEnable());
        }
        else if (_SelectedStr == "Glass")
        {
            StartCoroutine(OnGlassEnable());
        }
        else if (_SelectedStr == "Hat")
        {
            StartCoroutine(OnHatEnable());
        }
    }

    public void DisableUpgrades()
    {
        // This also returns during the 0.5s before the first delayed check, because _EnabledStr is
        // still empty then, so the panel stays out.
        if(!isVisible || _EnabledStr == string.Empty)
            return;

        _EnabledStr = string.Empty;
        isVisible = false;
        // The parents are turned off 0.25s in, halfway through the 0.5s shrink of the panel.
        Invoke("DisableAllObjects", 0.25f);
        iTween.ScaleTo(_UpgradeBase, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(_titleBase, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack,"delay",0.25f));
    }

    void DisableAllObjects()
    {
        _HatParent.SetActive(false);
        _GlassParent.SetActive(false);
        _TieParent.SetActive(false);
    }
}
