using UnityEngine;

/// <summary>
/// Saved totals and settings. Music and sound store 0 for on and 1 for off, so a missing key
/// reads as on.
/// </summary>
public static class Constants
{
    public static int GetTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }

    public static void ConsumeTotalCash(int val)
    {
        PlayerPrefs.SetInt("TotalCash", GetTotalCash() - val);
    }

    public static int GetTotalScore()
    {
        return PlayerPrefs.GetInt("TotalScore", 0);
    }

    public static void SetTotalScore(int val)
    {
        PlayerPrefs.SetInt("TotalScore", GetTotalScore() + val);
    }

    public static bool isMusicOn()
    {
        return PlayerPrefs.GetInt("music", 0) == 0;
    }

    public static bool isSoundOn()
    {
        return PlayerPrefs.GetInt("sound", 0) == 0;
    }

    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }

    public static void setSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }

    public static string GetVehicleControl()
    {
        return PlayerPrefs.GetString("VehicleControl", "buttons");
    }

    public static void SetVehicleControl(string val)
    {
        PlayerPrefs.SetString("VehicleControl", val);
    }
}
