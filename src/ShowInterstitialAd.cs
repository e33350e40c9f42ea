/*
 * Shows an interstitial through the shared vg_interstitial instance, and does nothing when there
 * is none.
 */
using UnityEngine;

public class ShowInterstitialAd : MonoBehaviour
{
    public void ShowAd()
    {
        if(vg_interstitial.instance != null)
        {
            vg_interstitial.instance.ShowAd();
        }
    }
}
