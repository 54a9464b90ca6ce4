/*
 * Lets a crashed player continue by watching a Unity Ads rewarded video, or return to the game
 * over screen. Ad readiness is checked each time the popup is enabled and kept in video_Via, which
 * WatchVideoToContinue uses without checking again. A finished video hides the popup and the crash
 * image, lets the player's Rigidbody move again and shows the vehicles button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CrashPopUP : MonoBehaviour
{
    private enum AdsType
    {
        heyzap,
        unityAds,
        nul
    }
    private UIManager uiManager;
    public Text msg;
    private AdsType video_Via;
    // Use this for initialization
    void Start()
    {
    }


    void OnEnable()
    {
        IsVideoAdsAvailable();
    }


    private void IsVideoAdsAvailable()
    {
        video_Via = Advertisement.IsReady("rewardedVideo") ? AdsType.unityAds : AdsType.nul;
    }


    public void WatchVideoToContinue()
    {
        if (video_Via == AdsType.unityAds)
        {
            ShowOptions options = new ShowOptions();
            // Only a Finished result continues, so skipped or failed videos leave the popup open.
            options.resultCallback = result => { if (result == ShowResult.Finished) RestartGame(); };
            Advertisement.Show("rewardedVideo", options);
        }
        else
            MsgChange("Video Not Available Check Your Internet Connection!");
    }




    public void MsgChange(string val)
    {
        msg.text = val;
        print("Msg Change");
    }

    public void BackBtn()
    {
        uiManager = FindObjectOfType<UIManager>();
        uiManager.GameOver();

        gameObject.SetActive(false);
    }

    void RestartGame()
    {
        uiManager = FindObjectOfType<UIManager>();
        gameObject.SetActive(false);
        uiManager.crashedImg.SetActive(false);
        FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody>().isKinematic = false;
        uiManager.vehiclesBtn.SetActive(true);
    }
    public void IncentivizedHeyApp()
    {
    }
}
