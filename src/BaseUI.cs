/*
 * Drives the pause and level-end menu buttons. Replay, Home and Resume play the button sound when
 * a SoundController was found and set Time.timeScale back to 1. Replay and Home then load a scene
 * and notify IntegrationManager when an instance exists, while Resume hides this panel. Start
 * caches the managers, but the settings and store buttons look UIManager up again on each click.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour
{
    private SoundController soundController;
    private UIManager uiManager;

    void OnEnable()
    {
        Increment();

    }

    // Use this for initialization
    void Start()
    {
        soundController = FindObjectOfType<SoundController>();
        uiManager = FindObjectOfType<UIManager>();
    }



    public void Increment()
    {
        if (PlayerPrefs.GetInt("rate_us_status") == 0)
        {
            // This is checked only while rate_us_status is 0, and a counter of 3 or more is reset
            // to 0.
            if (PlayerPrefs.GetInt("rate_us_popUp") >= 3)
            {
                PlayerPrefs.SetInt("rate_us_popUp", 0);
                uiManager = FindObjectOfType<UIManager>();
                print("enable pop up rate us 00");
            }
            print("enable pop up rate us ");
        }
    }

    public void Replay()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();

        }
        // The time scale is restored first so that a scene reloaded from a paused menu does not
        // start frozen.
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevel);
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ReplayButton();
        }


    }

    public void Home()
    {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();

        }
        Time.timeScale = 1.0f;
        Application.LoadLevel("MainMenu");
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.HomeButton();
        }
    }

    public void Resume()
    {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();

        }
        Time.timeScale = 1.0f;
        gameObject.SetActive(false);

    }

    public void VehicleSettingsClicked()
    {
        uiManager = FindObjectOfType<UIManager>();
        uiManager.controlSettings.SetActive(true);
    }

    public void StoreBtnClicked()
    {
        uiManager = FindObjectOfType<UIManager>();
        uiManager.storeUI.SetActive(true);
    }
}
