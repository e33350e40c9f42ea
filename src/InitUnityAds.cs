/*
 * Initializes Unity Ads once at start, with test mode off, when the platform supports it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InitUnityAds : MonoBehaviour
{
    [SerializeField]
    private string _id = "YOUR_UNITY_ADS_GAME_ID";
	
	void Start ()
    {
        if (Advertisement.isSupported && !Advertisement.isInitialized)
            Advertisement.Initialize(_id, false);
	}
}
