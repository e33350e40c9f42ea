/*
 * Button whose click hands the market-scheme address MarketURL to Application.OpenURL, letting the
 * device open it.
 */
using UnityEngine;

public class MoreGames : ButtonBase
{
    private const string URL = "https://play.google.com/store/apps/developer?id=Example+Studio";
    private const string MarketURL = "market://search?q=pub:Example+Studio";

    protected override void OnClick()
    {
        Application.OpenURL(MarketURL);
    }
}
