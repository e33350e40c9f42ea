// Stands in for the vg_interstitial interstitial-ad plug-in. A plain stand-in: no ad is shown;
// ShowAd only logs.
using UnityEngine;

public class vg_interstitial : MonoBehaviour
{
    /// <summary>
    /// The last vg_interstitial to wake.
    /// </summary>
    public static vg_interstitial instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowAd()
    {
        Debug.Log("vg_interstitial.ShowAd - interstitial shown");
    }
}
