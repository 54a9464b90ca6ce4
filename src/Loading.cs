/*
 * Runs a fake loading bar before gameplay. While enabled, Update fills the bar by 0.01 each frame,
 * about 100 frames from empty. At full it hides the bar and shows the continue button. Continue
 * plays a click and loads "GamePlay" after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Loading : MonoBehaviour {

	
    public Image ProgressBarSlider;
    public GameObject ProgressBarPanel;
    bool isProgBarStart;
    public GameObject continueBtn;
   	SoundController soundController;


    public Text levelNo;
	// Use this for initialization


	void OnEnable () 
	{
	// Setting this in OnEnable restarts filling each time the object is enabled; the fill amount
	// itself is not reset here.
	isProgBarStart = true;	
	}

	void Start()
	{
		soundController = FindObjectOfType<SoundController>();
        LevelNoHeadingUpdateUI();
    }

	// Update is called once per frame
	void Update () {
		if(ProgressBarSlider.fillAmount <=1 && isProgBarStart)
		{
			ProgressBarSlider.fillAmount = ProgressBarSlider.fillAmount + 0.01f;
			print("Scene Loading Update");
			// Once full, the flag stops Update from changing anything more.
			if(ProgressBarSlider.fillAmount >=1 )
			{
				isProgBarStart = false;
				continueBtn.SetActive(true);
                ProgressBarPanel.SetActive(false);
			}
		}
	}

    void LevelNoHeadingUpdateUI()
    {
        levelNo.text = ("level # " + UIController.SelectedLevel);
    }

    public void ContinueBtnClicked()
    {
        StartCoroutine(WaitForDelay(1));
        soundController.ButtonSoundPlay();
    }

	/// <summary>
	/// Only case 1 does anything; other values just wait and end.
	/// </summary>
	IEnumerator WaitForDelay(int val)
	{
		yield return new WaitForSeconds(.1f);
		switch (val) 
		{
		case 1://Waitfordelayscene
			SceneManager.LoadScene("GamePlay");
               print("WaitForDelay Scene Loading Update");
                break;

        }
	}

}
