/*
 * Draws a fixed test button on each GUI pass, and clicking it logs and requests an AdColony video.
 */
using UnityEngine;


public class MYGUI : MonoBehaviour
{
    private delegate void OnButtonClicked();
    void OnGUI()
     {
        CreateButton("Load Adcolony video", () => {
            Debug.Log("Button clicked...");
            AdColonyConFig.instance.PlayAdColonyVideo();
        });
     }
     private void CreateButton(string label, OnButtonClicked onClicked)
     {
        // GUI.Button returns true only for the click event.
        if(GUI.Button(new Rect(200, 150, 150, 50), label))
        {
            onClicked();
        }
    }
}
