// Stand-in for the AdColony set-up, which is not part of this project: playing a video prints a line.
using UnityEngine;

public class AdColonyConFig
{
    public static AdColonyConFig instance = new AdColonyConFig();

    public void PlayAdColonyVideo()
    {
        Debug.Log("AdColony plays a video");
    }
}
