/*
 * Exposes a public Show that passes the completion callback straight to ShowAd's Show.
 */
using System;
using UnityEngine;

public class ShowForcedAdmobAd : ShowAd
{
    public void Show(System.Action<string> onAdCompleted)
    {
        base.Show(onAdCompleted);
    }
}
