/*
 * Drives the main menu. On start it hands the canvas to IntegrationManager, fills the cash and
 * score labels from Constants, shows the banner, starts menu music and logs the screen to
 * analytics. Menu buttons play a click sound and then do one of three things: open an integration
 * panel, record the chosen mission mode in a static field, or spawn a popup prefab under this
 * object. One spawned popup at a time is tracked in PopUpObj, and picking a mission mode runs the
 * mode tweens in reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{

    /// <summary>
    /// Static, so the chosen mode, level and star value outlive this menu object and can be read
    /// from other scenes without a reference.
    /// </summary>
    public static int SelectedMissionMode = 1;
    public static int SelectedLevel = 1;
    public static int LevelStar = 1;
    public Text totalCash;
    public Text totalScore;
    public TweenPosition[] missionModeAnim;

    LevelSelection levelSelection;
    SoundController soundController;
    public GameObject canvas;

    public GameObject storeUI;
    public GameObject freeCash;
    public GameObject moreGames;


    /// <summary>
    /// Holds the popup spawned by PopUpShow. While it is non-null, the store, free-cash and
    /// more-games buttons open nothing new. Unity's null check also reports true once the instance
    /// has been destroyed, so a new popup can open after that.
    /// </summary>
    GameObject PopUpObj;



    void OnEnable()
    {

    }

    void Start()
    {
        IntegrationManager.Instance.SetCanvas(canvas);
        UpdateTotalCashUI();
        levelSelection = FindObjectOfType<LevelSelection>();
        soundController = FindObjectOfType<SoundController>();



        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ShowBanner();
        }


        soundController.MenuMusicPlay();

        TotalScoreUIUpdate();
        IntegrationManager.Instance.UpdateAnalytics("Main Menu");
        // Clears the died-once flag on every return to the menu; UIManager.Start resets its static
        // isPlayerDieOnce only when this value is 0.
        PlayerPrefs.SetInt("isPlayerDieOnce", 0);
    }

    void OnApplicationQuit()
    {
        // Stored as the string of DateTime.ToBinary, so a reader needs long.Parse and
        // DateTime.FromBinary to get the time back.
        PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
    }


    public void CurrencyPack(string val)
    {
        IntegrationManager.Instance.Purchase_Consumable(val);
    }

    public void TotalScoreUIUpdate()
    {
        totalScore.text = Constants.GetTotalScore().ToString();
    }

    public void PressedMissionMode(int val)
    {
        SelectedMissionMode = val;
        // Mode 1 runs every mission-mode tween backwards; see PlayTweenAnim.
        PlayTweenAnim(1);
        levelSelection.CheckToUpdateLevelsUnlock();
        soundController.ButtonSoundPlay();
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.HideBanner();
        }

        print("SelectedMissionMode " + SelectedMissionMode);
    }

    public void ExitBtnClicked()
    {
        soundController.ButtonSoundPlay();
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ExitGamePanel();
        }
        IntegrationManager.Instance.UpdateAnalytics("Game Exit");

    }

    public void SettingBtnClicked()
    {
        soundController.ButtonSoundPlay();
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.SettingsGamePanel();
        }
    }

    public void DailyBonusBtnClicked()
    {
        soundController.ButtonSoundPlay();
    }

    public void MoreGameBtnClicked()
    {
        soundController.ButtonSoundPlay();
        if (PopUpObj == null)
        {
            PopUpShow(moreGames);
        }
    }
    public void FreeCashBtnClicked()
    {
        soundController.ButtonSoundPlay();
        if (PopUpObj == null)
        {
            PopUpShow(freeCash);
        }
    }
    public void StoreBtnClicked()
    {
        soundController.ButtonSoundPlay();
        if (PopUpObj == null)
        {
            PopUpShow(storeUI);
        }
        IntegrationManager.Instance.UpdateAnalytics("Store");
    }
    void PopUpShow(GameObject popUp)
    {
        // The clone is parented with worldPositionStays false, so it keeps its own local layout
        // inside this menu's transform.
        PopUpObj = Instantiate(popUp);
        PopUpObj.transform.SetParent(gameObject.transform, false);

    }

    public void PlayTweenAnim(int animMode)
    {
        // animMode = 1 play in Reverse Mode else play in forward mode
        for (int i = 0; i < missionModeAnim.Length; i++)
        {
            if (animMode == 1)
            {
                missionModeAnim[i].PlayReverse();
            }
            else
            {
                missionModeAnim[i].PlayForward();
            }
        }
    }
    public void UpdateTotalCashUI()
    {
        totalCash.text = Constants.GetTotalCash().ToString();
    }
}
