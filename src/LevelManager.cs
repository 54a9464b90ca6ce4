/*
 * Sets up the gameplay scene from the saved menu choices. Awake turns on the chosen car, turns on
 * the level object for the current mode and level, and picks the skybox. CarColorChange is public
 * and uses CarIndex, so it is only correct after Awake has run CarEnable.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    //---CAR
    public GameObject[] CarsList;
    public MeshRenderer[] CarsBodyList;
    public MeshRenderer[] Cars2BodyList;
    public Material[] CarColorList;
    public Material[] CarColor2List;
    public GameObject[] LevelList;
    public Level currlevel;
    private int CarIndex;
    private LevelManagerScript level;
    [HideInInspector]
    public Material carColorGen;
    //---SKY BOX
    public Material[] skyList;
    public Color[] lightColorList;
    public Skybox mainCamSkybox;
    public Light directionalLight;
    public UnityEngine.UI.Text inst;


    void Awake ()
    {
        // This must run before CheckLevelToEnable, which writes instructions through level.inst.
        level = FindObjectOfType<LevelManagerScript>();
        CarEnable();
        CheckLevelToEnable();
        ChangeSkyBox();

    }

    /// <summary>
    /// Mode 1 uses skyList[0] and mode 2 uses skyList[1]; mode 3 keeps the scene's current skybox.
    /// </summary>
    void ChangeSkyBox()
    {
        int skyIndex = UIController.SelectedMissionMode;
        switch (skyIndex)
        {
            case 1: //Easy
                RenderSettings.skybox = skyList[skyIndex - 1];
                break;
            case 2: //Medium
                RenderSettings.skybox = skyList[skyIndex - 1];
                break;
            case 3: //Hard
                break;
        }

    }

    void CarEnable()
    {
        // Reads the saved vehicle index, 0 if none is saved, which also indexes CarsBodyList in
        // CarColorChange.
        CarIndex = PlayerPrefs.GetInt("SelectedVehicle", 0);
        CarsList[CarIndex].SetActive(true);
    }


    public void CarColorChange()
    {
        // The saved colour index picks a material from CarColorList, which is kept in carColorGen
        // and set as the shared material on the active car's body.
        int skinColor = PlayerPrefs.GetInt("SelectedVehicleColor", 0);
        Material mat = CarColorList[skinColor];
        carColorGen = mat;
        CarsBodyList[CarIndex].sharedMaterial = mat;

    }

    /// <summary>
    /// LevelList holds ten levels per mode in order easy, medium, hard. For example, mode 2 with
    /// level 3 gives levelIndex 13, which turns on LevelList[12]. The instruction text uses only
    /// the level number, so all modes share the same ten messages.
    /// </summary>
    void CheckLevelToEnable()
    {
        int levelIndex = 0;
        if (UIController.SelectedMissionMode == 1)
        {
            levelIndex = UIController.SelectedLevel;
            level.inst.text = level.message[(levelIndex - 1)];
        }
        else if (UIController.SelectedMissionMode == 2)
        {
            levelIndex = 10 + UIController.SelectedLevel;
            level.inst.text = level.message[UIController.SelectedLevel - 1];
        }
        else if (UIController.SelectedMissionMode == 3)
        {
            levelIndex = 20 + UIController.SelectedLevel;
            level.inst.text = level.message[UIController.SelectedLevel - 1];
        }
                LevelList[levelIndex - 1].SetActive(true);
			    currlevel = LevelList [levelIndex - 1].GetComponent<Level> ();
    }


}
