/*
 * Runs the vehicle showroom. A carousel index, Counter, picks which vehicle, stats panel and lock
 * state are shown, and each move saves the index to PlayerPrefs. Ownership lives in the
 * PlayerPrefs keys Vehicle_i and Color_i: 1 means owned, and a missing key reads as 0, locked. Buy
 * buttons compare cash with fixed price tables and open a purchasing popup flagged with
 * affordability and purchase type. PurchaseActiveVehicle and PurchaseActiveColor then record
 * ownership and deduct the price. A finished rewarded Unity Ads video leads to the loading panel,
 * and Continue shows it after a 2-second delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class VehicleSelection : MonoBehaviour
{

    public GameObject[] vehicleList, vehicleBodyList;
    public Material[] vehicleMaterialList;

    [HideInInspector]
    public int Counter, ColorCounter;
    SoundController soundController;
    public GameObject loadingPanel, vehicleSelection_UI, MsgPopUp, carsPanel, mainCam;
    public Text EnergyMsg;
    public GameObject[] vehicle_LowerLockList;
    public GameObject[] ColorBtnList, ColorList;
    public GameObject vehicle_CenterLock, buyBtn, continueBtn;

    public Text vehicleBuy_txt;

    public GameObject[] StatsList;

    /// <summary>
    /// Indexed by Counter and by color index, so both must stay between 0 and 4.
    /// </summary>
    int[] vehiclePriceList = new int[] { 5000, 6000, 7000, 8000, 10000 };
    int[] colorPriceList = new int[] { 1000, 1500, 2000, 2500, 3000 };
    public GameObject purchasingPopUp;

    private enum AdsType
    {
        heyzap, unityAds, nul
    }
    private AdsType video_Via;
    void OnEnable()
    {
        // Hides the banner 1 s after enabling and every 3 s after that, until OnDisable cancels
        // it.
        InvokeRepeating("HideBanner", 1f, 3f);
        IntegrationManager.Instance.UpdateAnalytics("Vehicle Selection");
        IsVideoAdsAvailable();
        EnergyMsg.text = "You Don't have enough energy to play \n watch video to get energy";
        int selectedColor = PlayerPrefs.GetInt("SelectedVehicleColor", 0);
        // Reapplies the saved color to the current vehicle's body; with no saved value, index 0 is
        // used.
        vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList[selectedColor];
    }
    void OnDisable() { CancelInvoke("HideBanner"); }
    void HideBanner()
    {
        IntegrationManager.Instance.HideBanner();
    }
    void Awake()
    {
        // Awake draws the first view before Start creates the default lock keys, so Start
        // refreshes the locks again afterwards.
        ShowVehicle();
        CenterLock();
        ColorEnable();
        StatsShow();

        // Get References
        soundController = FindObjectOfType<SoundController>();
    }

    void Start()
    {
        InitVehicleLock();
        VehicleLowerLocksEnable();
        CenterLock();
        ColorEnable();
    }

    void InitVehicleLock()
    {
        // Runs only when Vehicle_0 is missing, as on first launch: vehicle 0 is unlocked and every
        // other entry of the lock list is stored as 0.
        if (!PlayerPrefs.HasKey("Vehicle_0"))
        {
            for (int i = 0; i < vehicle_LowerLockList.Length; i++)
            {
                if (i == 0)
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 1);
                }
                else
                {

                    PlayerPrefs.SetInt("Vehicle_" + i, 0);
                }
            }
        }


    }

    void VehicleLowerLocksEnable()
    {
        for (int i = 0; i < vehicle_LowerLockList.Length; i++)
        {
            if (PlayerPrefs.GetInt("Vehicle_" + i) == 0)
            {
                vehicle_LowerLockList[i].SetActive(true);
            }
            else
            {
                vehicle_LowerLockList[i].SetActive(false);
            }
        }
    }

    public void ArrowBtnClicked(string arrowName)
    {

        if (arrowName.Equals("Left"))
        {
            // Wraps around at both ends. With five vehicles, Left from 0 sets Counter to 5 and
            // then 4, and Right from 4 sets it to -1 and then 0.
            if (Counter == 0)
            {
                Counter = vehicleList.Length;
            }
            Counter = Counter - 1;
            ShowVehicle();
        }
        else
        {
            if (Counter == vehicleList.Length - 1)
            {
                Counter = -1;
            }
            Counter = Counter + 1;
            ShowVehicle();
        }

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    void ShowVehicle()
    {
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        // Only the selected vehicle stays active. Its index is saved as SelectedVehicle at once,
        // even while that vehicle is still locked.
        vehicleList[Counter].SetActive(true);
        SetSelectedVehicle(Counter);

        StatsShow();
        CenterLock();
        ColorEnable();
    }
    public void ColorClicked(int index)
    {
        vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList[index];
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // save selected color

        SetSelectedVehicleColor(index);


        // Indices 0 to 4 also swap the Material_changer textures; any other index changes only the
        // material.
        if (index == 0)
        {
            vehicleList[Counter].GetComponent<Material_changer>().MaterialTexturesChange(0);
        }
        else if (index == 1)
        {
            vehicleList[Counter].GetComponent<Material_changer>().MaterialTexturesChange(1);
        }
        else if (index == 2)
        {
            vehicleList[Counter].GetComponent<Material_changer>().MaterialTexturesChange(2);
        }
        else if (index == 3)
        {
            vehicleList[Counter].GetComponent<Material_changer>().MaterialTexturesChange(3);
        }
        else if (index == 4)
        {
            vehicleList[Counter].GetComponent<Material_changer>().MaterialTexturesChange(4);
        }




    }

    public void DirectVehicleShow(int index)
    {
        Counter = index;
        ShowVehicle();

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }
    void StatsShow()
    {
        for (int i = 0; i < StatsList.Length; i++)
        {
            StatsList[i].SetActive(false);
        }
        StatsList[Counter].SetActive(true);
    }
    public void ContinueBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        continueBtn.SetActive(false);
        // Movement on the shown vehicle is switched on at once, while the loading panel appears 2
        // s later through Invoke.
        vehicleList[Counter].GetComponent<iMove>().enabled = true;
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.EveryLoadingScreen();
        }
        Invoke("LoadingScreen", 2);

    }

    void LoadingScreen()
    {
        loadingPanel.SetActive(true);
    }
    public void WatchVideoGetEnergy()
    {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        if (video_Via == AdsType.heyzap)
        {

          IncentivizedHeyApp();
           
        }
        else if (video_Via == AdsType.unityAds)
        {
            showUnityAdRewarded();
        }
        else
            EnergyMsg.text = "Video Not Available Check Your Internet Connection!";
        print("video_Via " + video_Via);

    }
    public void BackBtnPopUp()
    {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        MsgPopUp.SetActive(false);
        carsPanel.SetActive(true);
    }
    public void BackBtnClicked()
    {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        vehicleSelection_UI.SetActive(false);
        mainCam.SetActive(true);
    }
    public void ColorBuyBtnClicked(int index)
    {
        ColorCounter = index;
        // Uses >=, so cash equal to the price is enough: with 1500 cash and color 1 priced at
        // 1500, isPurchase is true.
        if (Constants.GetTotalCash() >= colorPriceList[index])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
            print("buy success");
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
            print("not buy");
        }
        purchasingPopUp.SetActive(true);
        // PurchasingType false marks a color purchase, and vehicleBuyBtnClicked sets it to true.
        // ColorCounter keeps the index for PurchaseActiveColor.
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;
    }
    public void vehicleBuyBtnClicked()
    {
        if (Constants.GetTotalCash() >= vehiclePriceList[Counter])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
        }
        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = true;
    }
    public void UnlimitedEnergyClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void SetSelectedVehicle(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }
    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }
    /// <summary>
    /// Only stores the index in PlayerPrefs; nothing in this method applies textures.
    /// </summary>
    public void MaterialTexturesChange(int index)
    {
        PlayerPrefs.SetInt("MaterialTexturesChange", index);
    }

    /// <summary>
    /// No cash check happens here; affordability was only recorded on the popup by
    /// vehicleBuyBtnClicked.
    /// </summary>
    public void PurchaseActiveVehicle()
    {
        PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
        Constants.ConsumeTotalCash(vehiclePriceList[Counter]);
        CenterLock();
        // Refreshes both the center lock and the lower lock icons, so the purchase shows at once.
        VehicleLowerLocksEnable();
    }
    public void PurchaseActiveColor()
    {
        PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
        Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
        ColorEnable();
    }
    void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                // An unowned color shows its lock overlay, and its pick button is disabled.
                ColorList[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;

            }
        }
    }
    void CenterLock()
    {
        if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
        {
            vehicle_CenterLock.SetActive(true);
            buyBtn.SetActive(true);
            // A locked vehicle shows the buy button, and Continue cannot be pressed.
            continueBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            vehicle_CenterLock.SetActive(false);
            buyBtn.SetActive(false);
            continueBtn.GetComponent<Button>().interactable = true;
        }

        vehicleBuy_txt.text = vehiclePriceList[Counter].ToString();
    }

    void VideoResultComplete()
    {
      
        loadingPanel.SetActive(true);
        vehicleSelection_UI.SetActive(false);
    }

    void IsVideoAdsAvailable()
    {
        // Readiness is checked only on enable. The result picks the branch WatchVideoGetEnergy
        // takes, and nul shows the connection message.
        video_Via = Advertisement.IsReady("rewardedVideo") ? AdsType.unityAds : AdsType.nul;
    }

    public void IncentivizedHeyApp()
    {
    }

    public void showUnityAdRewarded()
    {
        ShowOptions options = new ShowOptions();
        // Only a finished view grants the reward; skipped or failed results do nothing.
        options.resultCallback = result => { if (result == ShowResult.Finished) VideoResultComplete(); };
        Advertisement.Show("rewardedVideo", options);
    }
}
