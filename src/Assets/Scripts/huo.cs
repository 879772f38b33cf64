/*
 * Requests the "video" ad placement and shows it when the ad service reports it ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class huo : MonoBehaviour
{
    string interstitial = "video";

    public void ReqInter()
    {
        Advertisement.Load(interstitial);
    }

    public void showInterstital()
    {
        if (Advertisement.IsReady(interstitial))
        {
            Advertisement.Show(interstitial);
        }
    }
}
