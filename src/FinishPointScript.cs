/*
 * Fills a parking bar while an object tagged "Heli" is inside this trigger, then runs an outcome
 * chosen by this object's own tag. Trigger callbacks set onHelipad and grow the bar, and Update
 * acts once the bar is full, timing later steps with Invoke.
 */
using UnityEngine;
using UnityEngine.UI;


public class FinishPointScript : MonoBehaviour
{

	public GameObject[] person;
	levelScript level;
	public GameObject Level_comp;
	public Image parking;
	private bool onHelipad;
    private UIManager uimanager;
    public GameObject[] Extra_Person;

	// Use this for initialization
	void Start ()
	{
        uimanager = FindObjectOfType<UIManager>();
        level  = FindObjectOfType<levelScript>();


	}
	void OnTriggerExit(Collider other) {
		if(other.tag=="Heli"){
			parking.fillAmount = 0;
			parking.enabled = false;
			parking.gameObject.transform.parent.gameObject.SetActive (false);
			onHelipad = false;
		}
	}
	/// <summary>
	/// There is no tag check here, so any collider staying in the trigger grows the bar while
	/// onHelipad is set. At 0.003 per call, the bar needs about 334 calls to reach 1.
	/// </summary>
	void OnTriggerStay ()
	{
		if (onHelipad) {
			parking.gameObject.transform.parent.gameObject.SetActive (true);
			parking.enabled = true;
			parking.fillAmount = parking.fillAmount + 0.003f;

		}
	}
	void OnTriggerEnter(Collider other ){
		if(other.tag == "Heli"){
			onHelipad = true;
		}

	}
	void Update()
	{
		if (parking.fillAmount >= 1f && onHelipad) {
            uimanager.VehicleControlsPanel.SetActive(false);
            // Clearing onHelipad and the fill keeps this block from running again on later frames.
            onHelipad = false;
            parking.fillAmount = 0;
            parking.enabled = false;
            parking.gameObject.transform.parent.gameObject.SetActive(false);
			if (gameObject.tag == "Ring") { 
				for (int i = 0; i < person.Length; i++) {
					person [i].SetActive(true);
			
				}
				level.sec_cam.SetActive (true);
				Invoke ("seccam_off", 3f);
			} else if (gameObject.tag == "Finish") {
				for (int i = 0; i < person.Length; i++) {
					person [i].SetActive (true);
				
				}
				level.sec_cam.SetActive (true);
				Invoke ("cam_off", 3f);
			} else {
				Invoke ("complete", 2f);
			}
		}
	}
	void seccam_off(){
        for (int i = 0; i < Extra_Person.Length; i++) {
            Extra_Person[i].SetActive(false);
        }
        // The ring index only advances while it is below Rings.Length, and only then is this ring
        // hidden.
        if (level.next_ring < level.Rings.Length) {
            level.next_ring++;
            gameObject.SetActive(false);
        }
        uimanager.VehicleControlsPanel.SetActive(true);
        level.sec_cam.SetActive(false);
       
    }
	     /// <summary>
	     /// Shows the completion panel one second after the camera closes, four seconds after the
	     /// bar filled.
	     /// </summary>
	     void cam_off(){
                 level.sec_cam.SetActive (false);
                 Invoke ("complete", 1f);
        }
	void complete(){
		
			Level_comp.SetActive (true);
		
		}

}
