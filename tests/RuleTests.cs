/*
 * Tests check game rules by their visible results. Each one seeds PlayerPrefs, static selections
 * or ad readiness, then starts a scene and runs scripted steps through Do. It then asserts on
 * saved prefs, cash, active objects, shown text and said lines.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public partial class JobTests
{
    [Fact]
    public void Only_clearing_the_highest_unlocked_level_unlocks_one_more_up_to_ten_per_mode()
    {
        // Mode 1 starts with 3 unlocked and mode 2 at the cap of 10, so the three calls cover a
        // level below the highest, the highest itself and the cap.
        PlayerPrefs.SetInt("MissionMode_1", 3);
        PlayerPrefs.SetInt("MissionMode_2", 10);
        UIController.SelectedMissionMode = 1;
        UIController.SelectedLevel = 2;
        // Level 2 is below the highest unlocked level of 3, so the count stays 3.
        LevelSelection.SetTotalUnlockLevels();
        Assert.Equal(3, PlayerPrefs.GetInt("MissionMode_1"));
        UIController.SelectedLevel = 3;
        // Clearing level 3, the highest unlocked, raises mode 1 from 3 to 4.
        LevelSelection.SetTotalUnlockLevels();
        Assert.Equal(4, PlayerPrefs.GetInt("MissionMode_1"));
        UIController.SelectedMissionMode = 2;
        UIController.SelectedLevel = 10;
        LevelSelection.SetTotalUnlockLevels();
        Assert.Equal(10, PlayerPrefs.GetInt("MissionMode_2"));
        // Mode 2 stays at 10, and mode 1 keeps its 4, so each mode's unlock count lives under its
        // own key.
        Assert.Equal(4, PlayerPrefs.GetInt("MissionMode_1"));
    }

    [Fact]
    public void A_worse_run_never_lowers_the_star_record()
    {
        // A stored record of 2 stars, which the game-over run below must leave as it is.
        PlayerPrefs.SetInt("MissionModeStars_1_1", 2);
        Start("GamePlay");
        Do("click UIManager GameOver", "click LevelCompleteUI SetActive true", "wait 0.1");
        Assert.True(UIManager.isPlayerDieOnce);
        Assert.Equal(2, PlayerPrefs.GetInt("MissionModeStars_1_1"));
    }

    [Fact]
    public void Skip_is_refused_at_exactly_10_cash_and_taken_above()
    {
        // Cash equal to the skip cost is refused, so cash stays 10 and the washing panel stays
        // open.
        PlayerPrefs.SetInt("TotalCash", 10);
        Start("GamePlay");
        Do("click UIManager TaskTimerShow", "click UIManager SkipToContinueClick");
        Assert.Equal(10, Constants.GetTotalCash());
        Assert.True(Active("washingPanel"));
        PlayerPrefs.SetInt("TotalCash", 11);
        Do("click UIManager SkipToContinueClick");
        // With 11 cash, the cost of 10 leaves 1, and the panel closes.
        Assert.Equal(1, Constants.GetTotalCash());
        Assert.False(Active("washingPanel"));
    }

    [Fact]
    public void Garage_arrows_wrap_both_ways()
    {
        Start("MainMenu");
        Do("click VehicleSelection SetActive true", "click VehicleSelection ArrowBtnClicked Left");
        // Left wraps round to Vehicle5, and Right from there returns to Vehicle1.
        Assert.True(Active("Vehicle5"));
        Do("click VehicleSelection ArrowBtnClicked Right");
        Assert.True(Active("Vehicle1"));
    }

    [Fact]
    public void Buying_with_too_little_cash_changes_nothing()
    {
        PlayerPrefs.SetInt("TotalCash", 999);
        Start("MainMenu");
        Do("click VehicleSelection SetActive true", "click VehicleSelection ColorBuyBtnClicked 0");
        Assert.Equal("You don't have enough cash", Text("msg"));
        Do("click PurchasingPopUp BuyBtnClicked");
        Assert.Equal(999, Constants.GetTotalCash());
        // A failed buy leaves both the cash and the Color_0 flag unchanged.
        Assert.Equal(0, PlayerPrefs.GetInt("Color_0"));
        Assert.False(Get<Button>("Color1").interactable);
    }

    [Fact]
    public void Crash_pop_up_back_gives_game_over_once()
    {
        Start("GamePlay");
        // The crash pop-up's back button followed by an extra GameOver click must still play the
        // game-over audio only once.
        Do("collide Car1 Hurdles", "wait 1.6", "click CrashPopUP BackBtn", "click UIManager GameOver");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("GameOverUI"));
        Assert.False(Active("CrashPopUP"));
        Assert.Equal(1, Said("Audio plays game over once"));
    }

    [Fact]
    public void No_video_ready_gives_the_message()
    {
        Advertisement.ready = false;
        Start("GamePlay");
        Do("click GameOverUI SetActive true", "click CrashPopUP WatchVideoToContinue");
        Assert.Equal("Video Not Available Check Your Internet Connection!", Text("msg"));
        Assert.True(Active("CrashPopUP"));

        // With no video ready, the main menu also shows the message, here on EnergyMsg, and does
        // not open Loading.
        Start("MainMenu");
        Do("click VehicleSelection SetActive true", "click VehicleSelection WatchVideoGetEnergy");
        Assert.Equal("Video Not Available Check Your Internet Connection!", Text("EnergyMsg"));
        Assert.False(Active("Loading"));
    }
}
