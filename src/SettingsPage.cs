/*
 * Switches between the settings and credits panels of the settings popup: each enable resets to
 * settings, and the credits button flips which of the two is shown.
 */
using UnityEngine;

public class SettingsPage : MonoBehaviour 
{

    public GameObject _Settings;
    public GameObject _Credits;

    bool isSettings = true;

    void OnEnable()
    {
        isSettings = true;
        SetActivePage();
    }

    public void OnCreditsButtonClick()
    {
        isSettings = !isSettings;
        SetActivePage();
    }

    void SetActivePage()
    {
        _Settings.SetActive(false);
        _Credits.SetActive(false);

        if (isSettings)
        {
            _Settings.SetActive(true);
        }
        else
        {
            _Credits.SetActive(true);
        }
    }
}
