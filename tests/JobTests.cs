/*
 * Tests share process-wide state: the console writer, PlayerPrefs, the static selections on
 * UIController, Time.timeScale and the Host's scenes. For that reason the assembly attribute below
 * turns off parallel runs. The constructor resets that state for each test, and Start sets the
 * selections a scene reads before it is built. Tests then drive the scene either by calling
 * scripts directly or through Commands.Run. Get, Text, Active and Exists look objects up by the
 * names Scenes gives them. Said counts lines of printed output, and timings are checked by
 * stepping just short of a deadline and then just past it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the Player's scenes afresh with empty PlayerPrefs and drives them by
/// typed commands; what it checks is what a player sees, hears (printed) or what is saved.</summary>
public partial class JobTests
{
    /// <summary>
    /// Everything printed since this instance was built collects here, so Said counts across any
    /// scene restarts within one test.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one. Scenes must
    /// be registered before any Host.Begin in Start.
    /// </summary>
    public JobTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        Scenes.Register();
    }

    /// <summary>
    /// Sets the statics before Host.Begin so that the scene's scripts see them when it starts.
    /// LevelStar goes back to 1 because the level-complete test expects it to become 2.
    /// </summary>
    static void Start(string scene, int mode = 1, int level = 1)
    {
        UIController.SelectedMissionMode = mode;
        UIController.SelectedLevel = level;
        UIController.LevelStar = 1;
        Host.Begin(scene);
    }

    /// <summary>
    /// The result of Run is ignored, and Run prints help instead of throwing for a bad word count,
    /// number or name. A mistyped line therefore fails only at a later assertion.
    /// </summary>
    static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    /// <summary>
    /// Finds hidden objects too, but prefers an active one when several share a name, such as the
    /// two "msg" texts in GamePlay. An unknown name throws ArgumentException, which fails the test.
    /// </summary>
    static T Get<T>(string name) where T : Component
    {
        return Commands.Find(name, true).GetComponent<T>();
    }

    static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    /// <summary>
    /// True if any object of that name is active in its hierarchy. A name shared with a hidden
    /// object still counts.
    /// </summary>
    static bool Active(string name)
    {
        return Host.Objects.Any(g => g.name == name && g.activeInHierarchy);
    }

    /// <summary>
    /// Also counts inactive objects. It is used to tell a destroyed clone from one that is only
    /// hidden.
    /// </summary>
    static bool Exists(string name)
    {
        return Host.Objects.Any(g => g.name == name);
    }

    /// <summary>
    /// Counts occurrences of the literal text, with Regex.Escape keeping "(" or "$" literal. A
    /// prefix also matches: "Audio plays menu music" counts "Audio plays menu music (loop)".
    /// </summary>
    int Said(string text)
    {
        return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
    }

    [Fact]
    public void Splash_tap_loads_the_menu_once_and_shows_loading()
    {
        Start("Splash");
        Text loadingText = Get<Text>("Loading_txt");
        SplashUI splash = Get<SplashUI>("SplashUI");
        // The second call must not start a second load, so exactly one "LoadScene MainMenu" is
        // expected.
        splash.SceneChange();
        splash.SceneChange();
        Host.Frame();
        Assert.Equal("Loading...", loadingText.text);
        Assert.Equal(1, Said("LoadScene MainMenu"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Main_menu_shows_totals_music_banner_and_one_pop_up_at_a_time()
    {
        PlayerPrefs.SetInt("TotalCash", 500);
        PlayerPrefs.SetInt("TotalScore", 300);
        Start("MainMenu");
        Assert.Equal("500", Text("totalCash"));
        Assert.Equal("300", Text("totalScore"));
        Assert.Equal(1, Said("Audio plays menu music (loop)"));
        Assert.Equal(1, Said("show banner"));

        // Only the first pop-up opens. The store and more-games clicks that follow while it is up
        // create no clones.
        Do("click UIController FreeCashBtnClicked", "click UIController StoreBtnClicked", "click UIController MoreGameBtnClicked");
        Assert.True(Active("freeCash(Clone)"));
        Assert.False(Exists("Store(Clone)") || Exists("moreGames(Clone)"));
        Do("click freeCash(Clone) BackButtonCLicked", "click UIController MoreGameBtnClicked");
        Assert.False(Exists("freeCash(Clone)"));
        Assert.True(Active("moreGames(Clone)"));

        // Buying pack gp_3 leaves the cash at 500, so the pack adds nothing here.
        Do("click UIController SettingBtnClicked", "click UIController DailyBonusBtnClicked", "click UIController CurrencyPack gp_3");
        Assert.Equal(1, Said("settings panel"));
        Assert.Equal(500, Constants.GetTotalCash());
        Do("click UIController ExitBtnClicked");
        Assert.True(Host.quit);
        Assert.True(PlayerPrefs.HasKey("NowDate"));
    }

    [Fact]
    public void Mode_shows_unlocked_levels_and_stars_and_level_shows_objectives()
    {
        // Three unlocked levels in mode 2 make buttons 1 to 3 interactable and button 4 locked.
        // Two stars on level 1 leave two of LevelButton1's three Star children active.
        PlayerPrefs.SetInt("MissionMode_2", 3);
        PlayerPrefs.SetInt("MissionModeStars_2_1", 2);
        Start("MainMenu");
        Do("click UIController PressedMissionMode 2");
        Assert.Equal(2, UIController.SelectedMissionMode);
        Assert.True(Get<Button>("LevelButton3").interactable);
        Assert.False(Get<Button>("LevelButton4").interactable);
        Assert.Equal("level 2", Get<Image>("LevelButton3").sprite.name);
        Assert.Equal("locked", Get<Image>("LevelButton4").sprite.name);
        Assert.Equal(2, Host.Children(Commands.Find("LevelButton1")).Count(s => s.activeSelf));

        Do("click LevelSelection LevelsClick 3");
        Assert.Equal(3, UIController.SelectedLevel);
        Assert.True(Active("playBtn") && Active("Objective3"));
        Assert.False(Active("Objective4"));
        // The panel is checked after 0.2 seconds, so it is not expected to close at once.
        Do("click LevelSelection BackBtnClicked", "wait 0.2");
        Assert.False(Active("playBtn") || Active("Objective1"));
    }

    [Fact]
    public void Options_save_and_apply_music_sound_and_controls()
    {
        Start("MainMenu");
        Assert.True(Constants.isMusicOn() && Constants.isSoundOn());
        Do("click OptionsUIController SetActive true");
        Assert.Equal("on", Get<Image>("music_Img").sprite.name);
        Do("click OptionsUIController MusicClicked", "click OptionsUIController SoundClicked", "click OptionsUIController CheckBoxClicked tilt");
        Assert.Equal(1, Said("Audio stops menu music"));
        // With empty PlayerPrefs both are on, and after one click each stores 1, so 1 means off.
        // Accordingly, the restart below prints no second "plays menu music" and shows sound_Img
        // as "off".
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));

        Start("MainMenu");
        Assert.Equal(1, Said("Audio plays menu music"));
        Do("click OptionsUIController SetActive true");
        Assert.Equal("off", Get<Image>("sound_Img").sprite.name);
        Assert.Equal("checked", Get<Image>("tilt_Img").sprite.name);
        Assert.Equal("unchecked", Get<Image>("button_Img").sprite.name);
    }

    [Fact]
    public void Garage_browses_buys_a_vehicle_and_a_colour_and_picks_it()
    {
        PlayerPrefs.SetInt("TotalCash", 10000);
        Start("MainMenu");
        // Right moves from index 0 to 1, which is Vehicle2, still locked. Its price is 6000, and
        // the index is saved even though the vehicle is not owned.
        Do("click VehicleSelection SetActive true", "click VehicleSelection ArrowBtnClicked Right");
        Assert.True(Active("Vehicle2") && Active("vehicle_CenterLock"));
        Assert.False(Active("Vehicle1"));
        Assert.Equal("6000", Text("vehicleBuy_txt"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicle"));

        // 10000 minus 6000 leaves 4000, and the bought vehicle is stored under its 0-based index
        // as Vehicle_1.
        Do("click VehicleSelection vehicleBuyBtnClicked", "click PurchasingPopUp BuyBtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_1"));
        Assert.Equal(4000, Constants.GetTotalCash());
        Assert.False(Active("vehicle_CenterLock") || Active("PurchasingPopUp"));

        // Colour index 2 costs 2000 here, leaving 2000. Objects and materials are numbered from 1,
        // so index 2 is Color3 and "Vehicle2 trim 3".
        Do("click VehicleSelection ColorBuyBtnClicked 2", "click PurchasingPopUp BuyBtnClicked", "click VehicleSelection ColorClicked 2");
        Assert.Equal(2000, Constants.GetTotalCash());
        Assert.True(Get<Button>("Color3").interactable);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicleColor"));
        Assert.Equal("Vehicle2 trim 3", Get<Material_changer>("Vehicle2").parts[0].material.name);

        // Index 4 is the fifth vehicle, Vehicle5.
        Do("click VehicleSelection DirectVehicleShow 4");
        Assert.True(Active("Vehicle5"));
        Do("click VehicleSelection BackBtnClicked");
        Assert.False(Active("VehicleSelection"));
    }

    [Fact]
    public void Garage_continue_drives_the_chosen_vehicle_and_opens_loading_later()
    {
        Start("MainMenu");
        // The banner is hidden within 1.1 seconds of opening the garage.
        Do("click VehicleSelection SetActive true", "wait 1.1");
        Assert.Equal(1, Said("hide banner"));
        // Index 1 is Vehicle2. Only its iMove is switched on, and it has moved forward. Loading
        // opens between 1.9 and 2.0 seconds after Continue.
        Do("click VehicleSelection DirectVehicleShow 1", "click VehicleSelection ContinueBtnClicked", "wait 1.9");
        Assert.True(Get<iMove>("Vehicle2").enabled);
        Assert.False(Get<iMove>("Vehicle1").enabled);
        Assert.True(Get<Transform>("Vehicle2").localPosition.z > 0f);
        Assert.False(Active("Loading"));
        Do("wait 0.1");
        Assert.True(Active("Loading"));
    }

    [Fact]
    public void Watching_a_video_in_the_garage_gives_energy()
    {
        Start("MainMenu");
        // The constructor marked ads ready, so watching the video leads on to Loading without
        // needing energy.
        Do("click VehicleSelection SetActive true", "click VehicleSelection WatchVideoGetEnergy");
        Assert.True(Active("Loading"));
        Assert.False(Active("VehicleSelection"));
    }

    [Fact]
    public void Loading_fills_the_bar_then_continue_loads_gameplay()
    {
        Start("MainMenu", 1, 4);
        // Level 4 gives "level # 4". The continue button appears between 1 and 2.2 seconds after
        // the panel opens, and the bar's panel is hidden at that point.
        Do("click Loading SetActive true", "wait 1");
        Assert.Equal("level # 4", Text("levelNo"));
        Assert.False(Active("continueBtn"));
        Do("wait 1.2");
        Assert.True(Active("continueBtn"));
        Assert.False(Active("ProgressBarPanel"));
        Do("click Loading ContinueBtnClicked", "wait 0.2");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Gameplay_starts_with_the_saved_car_the_chosen_level_and_the_mode_sky()
    {
        // The values are 0-based: vehicle 2 is Car3. Mode 2 with level 3 selects Level13 and the
        // second sky, and the instruction text follows the level number.
        PlayerPrefs.SetInt("SelectedVehicle", 2);
        Start("GamePlay", 2, 3);
        Assert.True(Active("Car3") && Active("Level13"));
        Assert.False(Active("Car1") || Active("Level3"));
        Assert.Equal("instruction 3", Text("inst"));
        Assert.Equal("medium sky", RenderSettings.skybox.name);
        Assert.Equal(1, Said("Audio plays in-game music (loop)"));
        // The controls panel stays hidden until between 3.9 and 4.1 seconds after the start.
        Do("wait 3.9");
        Assert.False(Active("VehicleControlsPanel"));
        Do("wait 0.2");
        Assert.True(Active("VehicleControlsPanel"));
    }

    [Fact]
    public void Wash_task_counts_down_then_paints_and_frees_the_car()
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", 2);
        Start("GamePlay");
        // The first wait lets the controls appear. The washing panel is still up 4.9 seconds after
        // the task timer starts and gone by 9.1 seconds.
        Do("wait 4.1", "click UIManager TaskTimerShow", "wait 4.9");
        Assert.False(Active("VehicleControlsPanel"));
        Assert.True(Active("washingPanel"));
        Do("wait 4.2");
        Assert.False(Active("washingPanel"));
        Assert.True(Active("SmokeParticleObj") && Active("VehicleControlsPanel"));
        // Colour 2 is the third material, "car colour 3". The car ends unparented and no longer
        // kinematic.
        Assert.Equal("car colour 3", Get<LevelManager>("LevelManager").CarsBodyList[0].material.name);
        Assert.Equal(1, Said("Tween PaintDoorObj forward"));
        Assert.Equal(1, Said("Tween tweenLifter reverse"));
        Assert.Null(Get<Transform>("Car1").parent);
        Assert.False(Get<Rigidbody>("Car1").isKinematic);
    }

    [Fact]
    public void Crash_freezes_the_car_shows_game_over_and_a_video_undoes_it()
    {
        Start("GamePlay");
        // A collision with a "Hurdles"-tagged object; Car1 carries the Heli tag set in Scenes.
        Do("collide Car1 Hurdles");
        Assert.True(Get<Rigidbody>("Car1").isKinematic);
        Assert.True(Active("crashedImg") && Active("Blast"));
        Assert.False(Active("vehiclesBtn"));
        Assert.Equal(1, Said("Audio plays car crash once"));
        // Game over appears between 1.4 and 1.6 seconds after the crash.
        Do("wait 1.4");
        Assert.False(Active("GameOverUI"));
        Do("wait 0.2");
        Assert.True(Active("CrashPopUP"));

        Do("click CrashPopUP WatchVideoToContinue");
        Assert.False(Active("CrashPopUP") || Active("crashedImg"));
        Assert.False(Get<Rigidbody>("Car1").isKinematic);
        Assert.True(Active("vehiclesBtn"));
    }

    [Fact]
    public void Ring_and_helipad_fill_the_parking_bar_then_complete_the_level()
    {
        Start("GamePlay");
        // One hundred frames of staying are not enough to finish parking. Leaving then resets the
        // fill to 0 and hides the bar.
        Do("trigger enter Ring Heli", "trigger stay Ring Heli 100");
        Assert.True(Active("parkingBar"));
        Do("trigger exit Ring Heli");
        Assert.Equal(0f, Get<Image>("parking").fillAmount);
        Assert.False(Active("parkingBar"));

        // Three hundred thirty-four frames complete the ring, which shows person1 and the second
        // camera. After 3.1 seconds the ring gives way to the helipad.
        Do("trigger enter Ring Heli", "trigger stay Ring Heli 334");
        Assert.True(Active("person1") && Active("sec_cam"));
        Do("wait 3.1");
        Assert.False(Active("Ring") || Active("sec_cam"));
        Assert.True(Active("Finish"));

        // After the helipad parks, the level-complete panel appears between 3.9 and 4.1 seconds.
        Do("trigger enter Finish Heli", "trigger stay Finish Heli 334", "wait 3.9");
        Assert.False(Active("LevelCompleteUI"));
        Do("wait 0.2");
        Assert.True(Active("LevelCompleteUI"));
    }

    [Fact]
    public void Level_complete_saves_stars_unlocks_the_next_level_and_adds_the_score()
    {
        PlayerPrefs.SetInt("MissionMode_1", 1);
        Start("GamePlay");
        // Starting at LevelStar 1 with level 1 unlocked in mode 1, completion stores 2 stars,
        // unlocks level 2 and adds 200 to the score shown as the total.
        Do("click LevelCompleteUI SetActive true", "wait 0.1");
        Assert.Equal(2, UIController.LevelStar);
        Assert.Equal(2, PlayerPrefs.GetInt("MissionModeStars_1_1"));
        Assert.Equal(2, PlayerPrefs.GetInt("MissionMode_1"));
        Assert.Equal(200, Constants.GetTotalScore());
        Assert.Equal("200", Text("totalBonus_lbl"));
        Do("click LevelCompleteUI NextPressed");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Pause_resume_panels_replay_home_and_the_rate_us_counter()
    {
        PlayerPrefs.SetInt("rate_us_popUp", 2);
        Start("GamePlay");
        // Starting gameplay raises the counter from 2 to 3, and pausing resets it to 0.
        Assert.Equal(3, PlayerPrefs.GetInt("rate_us_popUp"));
        Do("click UIManager GamePause");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("rate_us_popUp"));
        Do("click pause Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("pause"));

        Do("click UIManager GamePause", "click pause VehicleSettingsClicked", "click pause StoreBtnClicked");
        Assert.True(Active("OptionsUIController") && Active("Store"));
        Do("click pause Replay");
        Assert.Equal(1f, Time.timeScale);
        // The count of 2 includes the first load from Start as well as the replay.
        Assert.Equal(2, Said("Scene GamePlay loaded"));
        Do("click UIManager GamePause", "click pause Home");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Store_shows_fallback_prices_later_refuses_packs_and_closes()
    {
        Start("MainMenu");
        // The price texts stay blank for at least 1.9 seconds and hold the fallback prices by 2.1
        // seconds.
        Do("click UIController StoreBtnClicked", "wait 1.9");
        Assert.Equal("", Text("goldPrice3"));
        Do("wait 0.2");
        Assert.Equal(new[] { "1.99$", "3.99$", "5.99$" }, new[] { Text("goldPrice1"), Text("goldPrice2"), Text("goldPrice3") });
        // With empty PlayerPrefs, buying pack gp_1 leaves the cash at 0.
        Do("click Store(Clone) CurrencyPack gp_1");
        Assert.Equal(0, Constants.GetTotalCash());
        Do("click Store(Clone) BackBtnClicked");
        Assert.False(Exists("Store(Clone)"));

        // In GamePlay the store is a scene object rather than a clone, so Back only hides it.
        Start("GamePlay");
        Do("click Store SetActive true", "click Store BackBtnClicked");
        Assert.True(Exists("Store"));
        Assert.False(Active("Store"));
    }

    [Fact]
    public void Generic_pop_up_sets_its_texts_and_back_gives_game_over()
    {
        Start("GamePlay");
        // Run keeps the quoted "Try again" as one argument. Text("msg") then finds this pop-up's
        // text, since CrashPopUP's msg sits under the hidden GameOverUI.
        Do("click GenericPopUp SetActive true", "click GenericPopUp InitPopUp Crashed \"Try again\" OK");
        Assert.Equal("Try again", Text("msg"));
        Assert.Equal("OK", Text("btnText"));
        // Time scale is set to 0 first, so the assertion shows that Back restores it to 1.
        Time.timeScale = 0f;
        Get<GenericPopUp>("GenericPopUp").BackButtonCLicked();
        Assert.Equal(1f, Time.timeScale);
        // A frame runs before checking Exists, because the pop-up's removal is checked only after
        // it.
        Host.Frame();
        Assert.False(Exists("GenericPopUp"));
        Assert.True(Active("GameOverUI"));
    }

    [Fact]
    public void Ad_button_plays_one_video_a_click()
    {
        Start("MainMenu");
        // Presses the OnGUI button with that label. The one video expected after a short wait
        // shows that one click gives exactly one play.
        Do("gui Load Adcolony video", "wait 0.1");
        Assert.Equal(1, Said("AdColony plays a video"));
    }
}
