/*
 * Fills a pop-up's title, message and button labels, and handles its two buttons. The back button
 * plays a click sound, asks the scene's UIManager to show the "GameOver" pop-up, destroys this
 * pop-up and restores normal time.
 */
using UnityEngine;
using UnityEngine.UI;
public class GenericPopUp : MonoBehaviour {

    public Text title;
    public Text msg;
    public Text btnText;
    public GameObject backBtn;

    UIManager uiManager;
    VehicleSelection vehicleSelection;
    SoundController soundController;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        vehicleSelection = FindObjectOfType<VehicleSelection>();
        soundController = FindObjectOfType<SoundController>();

    }

    public void InitPopUp(string setTitle, string setMsg, string setBtnText)
    {
        title.text = setTitle;
        msg.text = setMsg;
        btnText.text = setBtnText;
    }

    /// <summary>
    /// Only plays the click sound; the pop-up stays open.
    /// </summary>
    public void ButtonCLicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

    }


    public void BackButtonCLicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Looks up UIManager again here rather than using the reference cached in Start.
        uiManager = FindObjectOfType<UIManager>();
        if (uiManager != null)
        {
            uiManager.DelayPopUpShow("GameOver", 0);
            print("game over ");
        }
    
        // Destroy takes effect at the end of the frame, so the timeScale reset below still runs.
        Destroy(this.gameObject);
        Time.timeScale = 1;
    }
}
