using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a Unity Ads video and hands its result, as text, to the caller.
/// </summary>
public class ShowAd : MonoBehaviour
{
    public const string VideoZone = "video";

    public void Show(Action<string> onAdCompleted)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = (ShowResult result) =>
        {
            if (onAdCompleted != null)
            {
                onAdCompleted(result.ToString());
            }
        };

        Advertisement.Show(VideoZone, options);
    }
}
