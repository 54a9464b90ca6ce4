// Stand-in for the game's ads, analytics and in-app-purchase layer, which is not part of this
// project: it prints each call; the store gives no price and refuses every purchase.
using UnityEngine;

public class IntegrationManager
{
    public static IntegrationManager Instance = new IntegrationManager();

    static void Say(string what)
    {
        Debug.Log("IntegrationManager: " + what);
    }

    public void SetCanvas(GameObject canvas) { Say("canvas " + canvas.name); }
    public void ShowBanner() { Say("show banner"); }
    public void HideBanner() { Say("hide banner"); }
    public void UpdateAnalytics(string eventName) { Say("analytics " + eventName); }
    public void SettingsGamePanel() { Say("settings panel"); }
    public void GameFailPanel() { Say("game fail panel"); }
    public void GameCompletePanel() { Say("game complete panel"); }
    public void GamePausePanel() { Say("game pause panel"); }
    public void EveryLoadingScreen() { Say("loading screen"); }
    public void ReplayButton() { Say("replay"); }
    public void HomeButton() { Say("home"); }

    public string getLocalizePrice(string sku)
    {
        return "";
    }

    public void Purchase_Consumable(string sku)
    {
        Say("purchase of " + sku + " refused: nothing paid");
    }

    public void ExitGamePanel()
    {
        Say("exit");
        Application.Quit();
    }
}
