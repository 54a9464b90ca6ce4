/*
 * Loads the main menu when the splash screen is clicked, once only. The flag blocks repeat calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashUI : MonoBehaviour {

    SoundController soundController;
    public UnityEngine.UI.Text Loading_txt;
    bool isSceneClicked;


    // Use this for initialization
    void Start ()
    {
        soundController = FindObjectOfType<SoundController>();
        isSceneClicked = false;
    }

    public void SceneChange()
    {
        if (!isSceneClicked)
        {
            // The scene load completes on a later frame, so the "Loading..." text set just after
            // is still shown.
            SceneManager.LoadScene("MainMenu");
            Loading_txt.text = "Loading...";
            isSceneClicked = true;
        }
    }
   
}
