/*
 * Drives the level-select screen for the current mission mode and stores each mode's progress in
 * PlayerPrefs. The key "MissionMode_<mode>" holds how many levels are unlocked, starting at 1. The
 * key "MissionModeStars_<mode>_<level>" holds up to three stars for each level. The static methods
 * are also called from the level-complete screen. On Start the ten level buttons are locked, then
 * the unlocked ones are enabled and their stars are shown. Picking a level shows its objectives
 * and the play button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

    public Stars[] levelwiseStars;

    [System.Serializable]
    public class Stars
    {
        public string name;
        public GameObject[] totalStar;
    }

    public GameObject[] levelList;
    public Sprite[] LevelImgList;
    int LocalCounter;

    /// <summary>
    /// Objectives shown for each level, indexed by level minus one, for each mode.
    /// </summary>
    int[] EasyModeNoOfTask = { 1, 2, 2, 2, 2, 2, 3, 3, 3, 3 };
    int[] MediumModeNoOfTask = { 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };
    int[] HardModeNoOfTask = { 3, 3, 3, 4, 4, 4, 4, 4, 4, 4 };

    public GameObject[] totalObjectivesList;
    public GameObject LevelUIPanel;
    UIController uiController;
    SoundController soundController;
    public GameObject playBtn;

    void OnEnable ()
    {
        IntegrationManager.Instance.UpdateAnalytics("Level Selection Screen");
    }

    void Start ()
    {
        Initialize();
        CheckToUpdateLevelsUnlock();
        uiController = FindObjectOfType<UIController>();
        soundController = FindObjectOfType<SoundController>();
    }

    void Initialize()
    {
        // Seeds the unlock count so that level 1 of each mode is always open on first visit.
        string key = "MissionMode_" + UIController.SelectedMissionMode;
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, 1);
        }
    }

    public static int GetTotalUnlockLevels()
    {
        int totUnlockLevels = PlayerPrefs.GetInt("MissionMode_" + UIController.SelectedMissionMode);
        return totUnlockLevels;
    }

    /// <summary>
    /// Unlocks the next level only when the player finishes the highest unlocked level. For
    /// example, with 4 unlocked, finishing level 4 stores 5, while finishing level 3 changes
    /// nothing. Level 10 never increments, so the count stays at most 10.
    /// </summary>
    public static void SetTotalUnlockLevels()
    {
        if (UIController.SelectedLevel < 10)
        {
            if (UIController.SelectedLevel == GetTotalUnlockLevels())
            {
                int getVal = GetTotalUnlockLevels();
                getVal++;
                PlayerPrefs.SetInt("MissionMode_" + UIController.SelectedMissionMode, getVal);
            }
        }
    }

    public static int GetTotalStarsInEachLevel(int levelno)
    {
        int totStars = PlayerPrefs.GetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + levelno, 0);
        return totStars;
    }
    
    /// <summary>
    /// Adds newVal to the stored count and caps the result at 3. It writes only if LevelStar beats
    /// the stored value. For example, stored 1 and newVal 2 give 3.
    /// </summary>
    public static void SetTotalStarsInEachLevel(int newVal)
    {
        if (UIController.LevelStar > GetTotalStarsInEachLevel(UIController.SelectedLevel))
        {
            int getVal = GetTotalStarsInEachLevel(UIController.SelectedLevel);
            getVal += newVal;
            if (getVal > 3)
            {
                getVal = 3;
            }

            PlayerPrefs.SetInt("MissionModeStars_" + UIController.SelectedMissionMode + "_" + UIController.SelectedLevel, getVal);
        }
    }


    void DisableAllStars()
    {
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                levelwiseStars[i].totalStar[j].SetActive(false);
            }
        }
    }
    //check how many level is unlock
    public void CheckToUpdateLevelsUnlock()
    {
            Initialize();
        int totUnlockLevels = 0;
        int totStarsInLevel = 0;
        // Every button is first locked and given LevelImgList[3], which serves as the locked
        // image.
        for (int i = 0; i < 10; i++)
        {
            levelList[i].GetComponent<Button>().interactable = false;
            levelList[i].GetComponent<Image>().sprite = LevelImgList[3];
        }
        totUnlockLevels = GetTotalUnlockLevels();
        DisableAllStars();
        LocalCounter = 0;

        // Unlocked buttons cycle through images 0, 1 and 2, so levels 1 to 4 get images 0, 1, 2
        // and 0.
        for (int i = 0; i < totUnlockLevels; i++)
        {
            levelList[i].GetComponent<Image>().sprite = LevelImgList[LocalCounter];
            levelList[i].GetComponent<Button>().interactable = true;
            levelList[i].GetComponent<Image>().SetNativeSize();


            if (LocalCounter == 2)
            {
                LocalCounter = 0;
            }
            else
            {
                LocalCounter++;
            }
            //check and update stars level wise
            // The stored star count for level i+1 must be 3 or less, the size of totalStar.
            totStarsInLevel = GetTotalStarsInEachLevel(i + 1);
            for (int j = 0; j < totStarsInLevel; j++)
            {
                levelwiseStars[i].totalStar[j].SetActive(true);
            }
        }
    }


    /// <summary>
    /// The objectives are shown before SelectedLevel is stored, but both use the same val.
    /// </summary>
    public void LevelsClick(int val)
    {
		LevelObjectiveDescription (val);
        UIController.SelectedLevel = val;
        playBtn.SetActive(true);
        soundController.ButtonSoundPlay();
    }

    public void PlayBtnClicked()
    {
        soundController.ButtonSoundPlay();
    }


    public void BackBtnClicked()
    {
        // Objectives are hidden 0.1 seconds later by the coroutine, while the panel moves back to
        // x 440 at once.
        StartCoroutine(WaitForDelay(0));
        LevelUIPanel.transform.localPosition = new Vector2(440, LevelUIPanel.transform.localPosition.y);
        uiController.PlayTweenAnim(2);
        playBtn.SetActive(false);
        soundController.ButtonSoundPlay();
    }

    IEnumerator WaitForDelay(int val)
	{
		yield return new WaitForSeconds(.1f);
		switch (val) 
		{
		case 0://back
			for (int i = 0; i < totalObjectivesList.Length; i++)
            {
                    totalObjectivesList[i].SetActive(false);
            }
                break;

        }
	}

	/// <summary>
	/// val is the 1-based level. A mode outside 1-3 leaves noOfTask at 0 and no objectives are shown.
	/// </summary>
	void LevelObjectiveDescription(int val)
	{
		// For example, mode 2 and level 7 give MediumModeNoOfTask[6], which is 4.
		// totalObjectivesList therefore needs at least 4 entries.
		int noOfTask = 0;

       if(UIController.SelectedMissionMode == 1)
        {
            noOfTask = EasyModeNoOfTask[val-1];
        }else if(UIController.SelectedMissionMode == 2)
        {
            noOfTask = MediumModeNoOfTask[val - 1];
        }else if (UIController.SelectedMissionMode == 3)
        {
            noOfTask = HardModeNoOfTask[val - 1];
        }

        for (int i = 0; i < totalObjectivesList.Length; i++)
        {
            totalObjectivesList[i].SetActive(false);
        }

        for (int i = 0; i < noOfTask; i++)
        {
            totalObjectivesList[i].SetActive(true);
        }
	}
}
