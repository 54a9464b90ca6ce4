/*
 * Runs the in-game HUD and end-of-level screens. Start begins music, resets the per-level statics
 * (star flag, ring counter, died-once flag) and keeps the vehicle controls hidden for four
 * seconds. TaskTimerShow starts a task timer that Update counts down while it hides the controls.
 * When the timer expires, Update releases the player's Rigidbody, plays the current level's paint,
 * wash and lifter effects and gives control back. GameOver, LevelComplete and GamePause freeze the
 * game by setting Time.timeScale to 0, then activate their panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{

    public GameObject gameOver;
    public GameObject levelComplete;
    public GameObject pause;
    public GameObject controlSettings;
    public static bool isPlayerDieOnce = false;
    [HideInInspector]
    public bool istasktimerStart;

    public GameObject VehicleControlsPanel;
    private float localtasktimer;
    LevelManager levelManager;
    SoundController soundController;

    public GameObject crashedImg;
    PlayerController playerController;
    private bool isGameOver;
    /// <summary>
    /// These statics are reset in Start, so each gameplay scene begins with zero rings and no star.
    /// </summary>
    public static int RingCrossingCounter;
    public static bool isStarCollect;
    public GameObject storeUI;
    public GameObject vehiclesBtn;


    GameObject genPopUpObj;
    int counterOfTaskDone = -1;



    void OnEnable()
    {

    }

    void Awake()
    {
        levelManager = FindObjectOfType<LevelManager>();
    }

    void Start()
    {
        IntegrationManager.Instance.UpdateAnalytics("GamePlay");
        soundController = FindObjectOfType<SoundController>();

        if (soundController != null)
        {
            soundController.IngameMusicPlay();
        }

        playerController = FindObjectOfType<PlayerController>();

        // The static only goes back to false when the menu has stored 0; otherwise a death
        // recorded by GameOver carries over.
        if (PlayerPrefs.GetInt("isPlayerDieOnce") == 0)
        {
            isPlayerDieOnce = false;
        }

        VehicleControlsPanel.SetActive(false);
        isStarCollect = false;
        RingCrossingCounter = 0;
        // Invoke runs on scaled time, so this four-second delay stalls while timeScale is 0.
        Invoke("Activating_Game_controls", 4f);
        InitRateUs();
    }
    private void Activating_Game_controls()
    {
        VehicleControlsPanel.SetActive(true);
    }
    void InitRateUs()
    {
       

        if (!PlayerPrefs.HasKey("rate_us_popUp"))
        {
            PlayerPrefs.SetInt("rate_us_popUp", 0);
        }

        if (!PlayerPrefs.HasKey("rate_us_status"))
        {
            PlayerPrefs.SetInt("rate_us_status", 0);
        }

        // Counts gameplay starts: the first run creates the key at 0 and this line makes it 1, the
        // next start makes it 2, and so on.
        PlayerPrefs.SetInt("rate_us_popUp", PlayerPrefs.GetInt("rate_us_popUp") + 1);
        print("pop up counter " + PlayerPrefs.GetInt("rate_us_popUp"));

    }
    void Update()
    {

        if (istasktimerStart)
        {

            localtasktimer -= Time.deltaTime;
            // The controls are hidden on every frame while the timer runs, so anything that
            // re-enables them is overridden until the timer ends.
            VehicleControlsPanel.SetActive(false);

            if (localtasktimer <= 0)
            {
                // The player becomes non-kinematic again, so physics moves it once the task ends.
                FindObjectOfType<PlayerController>().GetComponent<Rigidbody>().isKinematic = false;
                if (levelManager.currlevel.SmokeParticleObj != null)
                {
                    levelManager.CarColorChange();
                    levelManager.currlevel.SmokeParticleObj.gameObject.SetActive(true);
                    Destroy(levelManager.currlevel.SmokeParticleObj, 7f);
                    print("levelManager.carColorGen"+ levelManager.carColorGen);
                    // For Paint Animation Of Bonus Object
                    levelManager.currlevel.PaintDoorObj.enabled = true;
                    levelManager.currlevel.PaintDoorObj.PlayForward();
                }
                if (levelManager.currlevel.washingPanel != null)
                {
                    if (levelManager.currlevel.washingPanel.activeInHierarchy)
                    {
                        levelManager.currlevel.washingPanel.SetActive(false);
                    }

                }
                if (levelManager.currlevel.tweenLifter != null)
                {
                    // For Play Reverse of Liftter 
                    levelManager.currlevel.tweenLifter.enabled = true;
                    levelManager.currlevel.tweenLifter.PlayReverse();
                }
                if (FindObjectOfType<PlayerController>() != null)
                {
                    // Detaches the player from whatever parent held it during the task, after the
                    // lifter has started reversing.
                    FindObjectOfType<PlayerController>().transform.parent = null;
                }

                istasktimerStart = false;
                VehicleControlsPanel.SetActive(true);

            }

        }

    }

    public void TaskTimerShow()
    {
        istasktimerStart = true;

        // A repeat call does not reset a running timer; a new one is drawn only once the last has
        // reached 0. The int overload of Random.Range excludes the maximum, so the timer runs 5 to
        // 9 seconds.
        if (localtasktimer <= 0)
        {
            localtasktimer = Random.Range(5, 10);
        }

        print("CounterOfTaskDone " + counterOfTaskDone);

    }

    public void SkipToContinueClick()
    {
        // Skipping needs cash strictly above 10 and then costs 10, so with exactly 10 the else
        // branch runs. A timer of 0 lets the next Update finish the task.
        if (istasktimerStart && Constants.GetTotalCash() > 10)
        {
            localtasktimer = 0;
            Constants.ConsumeTotalCash(10);
        }
        else
        {
            print("popup show not enough cash");
        }

    }
    void CurrentTaskMsg(string val)
    {
        print("index = " + counterOfTaskDone);
    }

    public void VideoPopUpDelay()
    {
        Invoke("WatchVideoPopUpShow", 4f);

    }
    public void WatchVideoPopUpShow()
    {
        vehiclesBtn.SetActive(false);
    }

    public void DelayPopUpShow(string val, float timeVal)   //With Delay
    {
        // val must name a method on this component, because Invoke looks the method up by its
        // name.
        Invoke(val, timeVal);
        print("GameOver");

    }
    private void InstantiatePopUp(GameObject obj)
    {
        GameObject PopUpObj = Instantiate(obj);
        PopUpObj.transform.SetParent(gameObject.transform, false);
    }



    public void GameOver()
    {
        // Guard so that only the first call in a scene freezes time, shows the panel and plays the
        // sound.
        if (!isGameOver)
        {
            isGameOver = true;
        }
        else
            return;



        Time.timeScale = 0f;
        
        gameOver.SetActive(true);

        if (soundController != null)
        {
            soundController.GameOverSound();
        }
        PlayerPrefs.SetInt("isPlayerDieOnce", 1);
        isPlayerDieOnce = true;
    }

    public void LevelComplete()
    {
        Time.timeScale = 0f;
        levelComplete.SetActive(true);

        if (soundController != null)
        {
            soundController.LevelCompleteSound();
        }
    }

    public void GamePause()
    {
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GamePausePanel();
            IntegrationManager.Instance.UpdateAnalytics("Game Pause");
        }
        Time.timeScale = 0f;
        pause.SetActive(true);
    }
    void delay()
    {

    }
}
