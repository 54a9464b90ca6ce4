/*
 * Handles the player car hitting a "Hurdles" object. It freezes the car by making its body
 * kinematic, shows the crash image and blast, hides the vehicles button, plays a crash sound, and
 * asks UIManager for the video pop-up. After 1.5 seconds, failed shows the game-over object.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    UIManager ui_manager;
    SoundController soundController;
    LevelManager levelManager;
    public GameObject Blast;
    // Use this for initialization
    void Start()
    {
        ui_manager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();
        soundController = FindObjectOfType<SoundController>();
    }

    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag.Equals("Hurdles"))
        {
            // UIManager is looked up again on each hit instead of using the one cached in Start.
            ui_manager = FindObjectOfType<UIManager>();
            ui_manager.VideoPopUpDelay();
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            ui_manager.crashedImg.SetActive(true);
            Blast.SetActive(true);
            ui_manager.vehiclesBtn.SetActive(false);
            if (soundController != null)
            {
                soundController.CarCrashSoundPlay();
            }
            // failed runs 1.5 seconds later, so the blast is seen before game over.
            Invoke("failed", 1.5f);
        }

    }
    void OnTriggerExit(Collider coll)
    {

       
    }
    void failed()
    {
        ui_manager.gameOver.SetActive(true);
    }
}
