// Stands in for the Unity player and the scene files, which are not part of this project: the three
// scenes in build order, built from bare objects with every field the scripts read wired. Objects are
// named after the script on them or the field that points at them; texts and art are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("Splash", Splash);
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("GamePlay", GamePlay);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform, false);
        }
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static GameObject[] Many(string name, int count, GameObject parent, bool active = true)
    {
        return Enumerable.Range(1, count).Select(i => Make(name + i, parent, active)).ToArray();
    }

    static Material[] Materials(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => new Material(name + " " + i)).ToArray();
    }

    static TweenPosition Tween(string name, GameObject parent)
    {
        var tween = Add<TweenPosition>(name, parent);
        tween.enabled = false;
        tween.to = new Vector3(0f, 100f, 0f);
        return tween;
    }

    static void Sounds()
    {
        var sounds = Add<SoundController>("SoundController");
        sounds.musicSource = Add<AudioSource>("musicSource", sounds.gameObject);
        sounds.soundSource = Add<AudioSource>("soundSource", sounds.gameObject);
        sounds.menuMusic = new AudioClip("menu music");
        sounds.ingameMusic = new AudioClip("in-game music");
        sounds.buttonClip = new AudioClip("button");
        sounds.gameOverClip = new AudioClip("game over");
        sounds.levelCompleteClip = new AudioClip("level complete");
        sounds.carCrashClip = new AudioClip("car crash");
    }

    static GameObject PopUp(string name, GameObject parent, bool active)
    {
        var popUp = Add<GenericPopUp>(name, parent, active);
        popUp.title = Add<Text>("title", popUp.gameObject);
        popUp.msg = Add<Text>("msg", popUp.gameObject);
        popUp.btnText = Add<Text>("btnText", popUp.gameObject);
        popUp.backBtn = Make("backBtn", popUp.gameObject);
        return popUp.gameObject;
    }

    static GameObject StoreUI(GameObject parent, bool active)
    {
        var store = Add<Store>("Store", parent, active);
        store.tweenPos = store.gameObject.AddComponent<TweenPosition>();
        store.tweenPos.enabled = false;
        store.tweenPos.from = new Vector3(0f, -800f, 0f);
        store.goldPrices = Enumerable.Range(1, 3).Select(i => Add<Text>("goldPrice" + i, store.gameObject)).ToArray();
        return store.gameObject;
    }

    static GameObject Options(GameObject parent)
    {
        var options = Add<OptionsUIController>("OptionsUIController", parent, false);
        GameObject panel = options.gameObject;
        options.btnOn_Img = new Sprite("on");
        options.btnOff_Img = new Sprite("off");
        options.checkboxOn = new Sprite("checked");
        options.checkboxOff = new Sprite("unchecked");
        options.music_Img = Add<Image>("music_Img", panel);
        options.sound_Img = Add<Image>("sound_Img", panel);
        options.tilt_Img = Add<Image>("tilt_Img", panel);
        options.button_Img = Add<Image>("button_Img", panel);
        options.joystick_img = Add<Image>("joystick_img", panel);
        return panel;
    }

    static void Splash()
    {
        var splash = Add<SplashUI>("SplashUI");
        splash.Loading_txt = Add<Text>("Loading_txt", splash.gameObject);
        Sounds();
    }

    static void MainMenu()
    {
        Sounds();
        var menu = Add<UIController>("UIController");
        GameObject canvas = menu.gameObject;
        menu.canvas = canvas;
        menu.totalCash = Add<Text>("totalCash", canvas);
        menu.totalScore = Add<Text>("totalScore", canvas);
        menu.missionModeAnim = new[] { Tween("missionModeAnim", canvas) };
        menu.storeUI = StoreUI(null, true);
        menu.freeCash = PopUp("freeCash", null, true);
        menu.moreGames = PopUp("moreGames", null, true);
        Host.Prefab(menu.storeUI);
        Host.Prefab(menu.freeCash);
        Host.Prefab(menu.moreGames);

        var levels = Add<LevelSelection>("LevelSelection", canvas);
        levels.LevelUIPanel = levels.gameObject;
        levels.levelList = Many("LevelButton", 10, levels.gameObject);
        levels.levelwiseStars = levels.levelList.Select(b => new LevelSelection.Stars { name = b.name, totalStar = Many("Star", 3, b) }).ToArray();
        foreach (GameObject button in levels.levelList)
        {
            button.AddComponent<Image>();
            button.AddComponent<Button>();
        }
        levels.LevelImgList = new[] { new Sprite("level 0"), new Sprite("level 1"), new Sprite("level 2"), new Sprite("locked") };
        levels.totalObjectivesList = Many("Objective", 4, levels.gameObject, false);
        levels.playBtn = Make("playBtn", levels.gameObject, false);

        Options(canvas);

        var garage = Add<VehicleSelection>("VehicleSelection", canvas, false);
        GameObject panel = garage.gameObject;
        garage.vehicleSelection_UI = panel;
        garage.mainCam = Make("mainCam");
        garage.carsPanel = Make("carsPanel", panel);
        garage.MsgPopUp = Make("MsgPopUp", panel, false);
        garage.EnergyMsg = Add<Text>("EnergyMsg", garage.MsgPopUp);
        garage.vehicleMaterialList = Materials("colour", 5);
        garage.vehicleList = Many("Vehicle", 5, panel);
        garage.vehicleBodyList = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject vehicle = garage.vehicleList[i];
            var body = Add<MeshRenderer>("body", vehicle);
            body.material = garage.vehicleMaterialList[0];
            garage.vehicleBodyList[i] = body.gameObject;
            var changer = vehicle.AddComponent<Material_changer>();
            changer.materials = Materials(vehicle.name + " trim", 5);
            changer.parts = new[] { Add<MeshRenderer>("trim", vehicle) };
            changer.parts[0].material = changer.materials[0];
            vehicle.AddComponent<iMove>().enabled = false;
        }
        garage.vehicle_LowerLockList = Many("vehicle_LowerLock", 5, garage.carsPanel);
        garage.ColorBtnList = Many("ColorBtn", 5, panel);
        garage.ColorList = Many("Color", 5, panel);
        foreach (GameObject color in garage.ColorList)
        {
            color.AddComponent<Button>();
        }
        garage.vehicle_CenterLock = Make("vehicle_CenterLock", panel);
        garage.buyBtn = Make("buyBtn", panel);
        garage.continueBtn = Add<Button>("continueBtn", panel).gameObject;
        garage.vehicleBuy_txt = Add<Text>("vehicleBuy_txt", panel);
        garage.StatsList = Many("Stats", 5, panel);
        var purchase = Add<PurchasingPopUp>("PurchasingPopUp", panel, false);
        purchase.msg = Add<Text>("msg", purchase.gameObject);
        purchase.buyBtn = Make("buyBtn", purchase.gameObject);
        garage.purchasingPopUp = purchase.gameObject;

        var loading = Add<Loading>("Loading", canvas, false);
        loading.ProgressBarPanel = Make("ProgressBarPanel", loading.gameObject);
        loading.ProgressBarSlider = Add<Image>("ProgressBarSlider", loading.ProgressBarPanel);
        loading.ProgressBarSlider.fillAmount = 0f;
        loading.continueBtn = Make("continueBtn", loading.gameObject, false);
        loading.levelNo = Add<Text>("levelNo", loading.gameObject);
        garage.loadingPanel = loading.gameObject;

        Add<MYGUI>("MYGUI");
    }

    static void GamePlay()
    {
        Sounds();
        var manager = Add<LevelManager>("LevelManager");
        GameObject root = manager.gameObject;
        manager.CarColorList = Materials("car colour", 5);
        manager.CarsList = Many("Car", 5, root, false);
        manager.CarsBodyList = manager.CarsList.Select(car => Add<MeshRenderer>("body", car)).ToArray();
        foreach (MeshRenderer body in manager.CarsBodyList)
        {
            body.material = manager.CarColorList[0];
        }
        foreach (GameObject car in manager.CarsList)
        {
            car.tag = "Heli";
            car.AddComponent<PlayerController>().Blast = Make("Blast", car, false);
            car.AddComponent<Rigidbody>();
        }
        manager.LevelList = Many("Level", 30, root, false);
        foreach (GameObject levelObj in manager.LevelList)
        {
            var level = levelObj.AddComponent<Level>();
            level.SmokeParticleObj = Make("SmokeParticleObj", levelObj, false);
            level.washingPanel = Make("washingPanel", levelObj);
            level.PaintDoorObj = Tween("PaintDoorObj", levelObj);
            level.tweenLifter = Tween("tweenLifter", levelObj);
        }
        manager.skyList = new[] { new Material("easy sky"), new Material("medium sky"), new Material("hard sky") };
        manager.lightColorList = new Color[3];
        manager.mainCamSkybox = Add<Skybox>("mainCamSkybox");
        manager.directionalLight = Add<Light>("directionalLight");

        var levelManagerScript = Add<LevelManagerScript>("LevelManagerScript");
        levelManagerScript.inst = Add<Text>("inst", levelManagerScript.gameObject);
        levelManagerScript.message = Enumerable.Range(1, 10).Select(i => "instruction " + i).ToArray();
        manager.inst = levelManagerScript.inst;

        var ui = Add<UIManager>("UIManager");
        GameObject canvas = ui.gameObject;
        ui.gameOver = Make("GameOverUI", canvas, false);
        ui.gameOver.AddComponent<GameOverUI>();
        var crash = Add<CrashPopUP>("CrashPopUP", ui.gameOver);
        crash.msg = Add<Text>("msg", crash.gameObject);
        var complete = Add<LevelCompleteUI>("LevelCompleteUI", canvas, false);
        complete.levelBonus_lbl = Add<Text>("levelBonus_lbl", complete.gameObject);
        complete.starCollectBonus_lbl = Add<Text>("starCollectBonus_lbl", complete.gameObject);
        complete.ringBonus_lbl = Add<Text>("ringBonus_lbl", complete.gameObject);
        complete.totalBonus_lbl = Add<Text>("totalBonus_lbl", complete.gameObject);
        complete.doubleBonusBtn = Make("doubleBonusBtn", complete.gameObject);
        complete.scoreCounter_Clip = new AudioClip("score counter");
        ui.levelComplete = complete.gameObject;
        ui.pause = Add<BaseUI>("pause", canvas, false).gameObject;
        ui.controlSettings = Options(canvas);
        ui.VehicleControlsPanel = Make("VehicleControlsPanel", canvas);
        ui.crashedImg = Make("crashedImg", canvas, false);
        ui.storeUI = StoreUI(canvas, false);
        ui.vehiclesBtn = Make("vehiclesBtn", canvas);
        PopUp("GenericPopUp", canvas, false);

        var rings = Add<levelScript>("levelScript");
        rings.sec_cam = Make("sec_cam", null, false);
        rings.Rings = new[] { Ring("Ring", complete.gameObject, true), Ring("Finish", complete.gameObject, false) };
    }

    /// <summary>A ring, or the helipad at the end, with its people and its parking bar.</summary>
    static GameObject Ring(string tag, GameObject levelComplete, bool active)
    {
        var ring = Add<FinishPointScript>(tag, null, active);
        ring.gameObject.tag = tag;
        ring.person = Many("person", 2, ring.gameObject, false);
        ring.Extra_Person = Many("Extra_Person", 1, ring.gameObject);
        ring.Level_comp = levelComplete;
        ring.parking = Add<Image>("parking", Make("parkingBar", ring.gameObject, false));
        ring.parking.fillAmount = 0f;
        ring.parking.enabled = false;
        return ring.gameObject;
    }
}
