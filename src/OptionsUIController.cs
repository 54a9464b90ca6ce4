/*
 * Runs the options screen: music and sound toggles and the vehicle control choice, all stored
 * through Constants. On first run, the music and sound keys are written as 0 and shown with the On
 * image. When a toggle is switched off, 1 is stored. The control check boxes show the saved mode,
 * and any saved value other than "tilt" or "joystick" counts as buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsUIController : MonoBehaviour {  //this will controll all the ui events options screen

	public Sprite btnOn_Img;
	public Sprite btnOff_Img;
	public Image music_Img ;
	public Image sound_Img ;
    SoundController soundController;

	public Sprite checkboxOn;
	public Sprite checkboxOff;
    public Image tilt_Img;
    public Image button_Img;
    public Image joystick_img;


    void Start () {
        setBtns();
		soundController = FindObjectOfType<SoundController>();
		VehicleControlsUpdateUI();
    }

    void setBtns() {
		if(!PlayerPrefs.HasKey("music"))
		{
			// 0 is stored together with the On image, matching MusicClicked, which writes 0 when
			// it turns music on.
			PlayerPrefs.SetInt("music",0);
			music_Img.sprite = btnOn_Img;
		}else
		{   
			if(!Constants.isMusicOn())
			{
				music_Img.sprite = btnOff_Img;
			}else
			{
				music_Img.sprite = btnOn_Img;
			}
		}
		if(!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound",0);


			sound_Img.sprite = btnOn_Img;
		}else
		{   
			if(!Constants.isSoundOn())
			{
				sound_Img.sprite = btnOff_Img;
			}else
			{
				sound_Img.sprite = btnOn_Img;
			}
		}
    }

	public void MusicClicked()
	{
		// Turning music off stops it through the sound controller, and turning it on starts menu
		// music.
		if(Constants.isMusicOn())
		{
			music_Img.sprite = btnOff_Img;
			Constants.setMusic(1);
			soundController.StopMusicCheck();
		}else
		{   
			music_Img.sprite = btnOn_Img;
			Constants.setMusic(0);
			soundController.MenuMusicPlay();
		}
		soundController.ButtonSoundPlay();

	}

	public void SoundClicked()
	{
		// Only the stored flag and image change here; no sound is started or stopped.
		if(Constants.isSoundOn())
		{
			sound_Img.sprite = btnOff_Img;
			Constants.setSound(1);
		}else
		{   
			sound_Img.sprite = btnOn_Img;
			Constants.setSound(0);
		}
		soundController.ButtonSoundPlay();
	}

    public void BackPressed()
    {
		soundController.ButtonSoundPlay();
        // Frees assets no longer referenced, as the screen is left.
        Resources.UnloadUnusedAssets();
    }

	void VehicleControlsUpdateUI()
	{
		if(Constants.GetVehicleControl() == "tilt")
		{
            tilt_Img.sprite = checkboxOn;
            joystick_img.sprite = checkboxOff;
            button_Img.sprite = checkboxOff;
		}else if(Constants.GetVehicleControl() == "joystick")
		{
            tilt_Img.sprite = checkboxOff;
            joystick_img.sprite = checkboxOn;
           button_Img.sprite = checkboxOff;
        }
        else
		{
            tilt_Img.sprite = checkboxOff;
            joystick_img.sprite = checkboxOff;
           button_Img.sprite = checkboxOn;

        }
	}

	/// <summary>
	/// Any value other than "tilt" saves "buttons". The joystick image is not changed here.
	/// </summary>
	public void CheckBoxClicked(string val)
	{
        if (val == "tilt")
        {
            tilt_Img.sprite = checkboxOn;
            button_Img.sprite = checkboxOff;

            Constants.SetVehicleControl("tilt");
        }
        else
        {
            tilt_Img.sprite = checkboxOff;
            button_Img.sprite = checkboxOn;

            Constants.SetVehicleControl("buttons");
        }
        soundController.ButtonSoundPlay();
    }
}
