/*
 * Shows the level-complete screen and saves progress for the level just played. Start may award
 * one extra star, unlocks the next level, raises the stored star count, then shows a fixed bonus
 * and saves it as the score. The next button resumes time and returns home through the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI {

    public Text levelBonus_lbl, starCollectBonus_lbl, ringBonus_lbl, totalBonus_lbl;

    private int levelBonus;
	private int starBonus;
    private int ringBonus;
	private int totalBonus;
    public GameObject doubleBonusBtn;


    public AudioClip scoreCounter_Clip;

    #region  UNITY_FUNCTIONS

    void OnEnable ()
    {

        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GameCompletePanel();
            IntegrationManager.Instance.UpdateAnalytics("Level Complete");
        }
    }

	// Use this for initialization
	void Start ()
    {

        // The bonus star is given only when the player never died during this level.
        if(!UIManager.isPlayerDieOnce)
        {
        UIController.LevelStar = UIController.LevelStar + 1;
        }

        LevelSelection.SetTotalUnlockLevels();
       
        // Stars are written only when the new count beats the stored one, so a replay cannot lower
        // a saved rating.
        if (LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
        {
            LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
        }

	 UpdateUI();
	}
	

    #endregion


    #region MY_FUNCTIONS

    void UpdateUI()
    {

        // The bonus is fixed at 200, and the total equals it.
        levelBonus = 200;
        totalBonus = levelBonus;
        levelBonus_lbl.text = "" + levelBonus;
        totalBonus_lbl.text = "" + totalBonus;
        Constants.SetTotalScore(totalBonus);

    }

    public void NextPressed()
    {
        // Time is resumed before leaving, since it may have been paused when this screen appeared.
        Time.timeScale = 1;
        Home();

    }


    #endregion
}
