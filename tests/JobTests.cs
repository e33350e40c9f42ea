/*
 * Plays each job end to end. Every test starts from the fresh state that GameTest's constructor
 * sets up, drives the scenes with Commands strings such as tap, drag, key, gui and wait, and then
 * checks scene objects, the Wallet text, PlayerPrefs, the notification and analytics stubs or the
 * captured console output. All the expected money figures start from the balance of 1000 that the
 * Wallet test reads on first load. The engine's state is static, so these tests depend on running
 * one at a time and on that constructor reset.
 */
using System;
using System.Linq;
using Analytics;
using Fireworks.Api;
using Fireworks.Views;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using WelbeVel.Analysis;
using WelbeVel.Notifications;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications.Impl;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, played through the example's scenes.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Splash_StartsMusicAndAds_ThenLoadsHomeAfterOneSecond()
    {
        // The waits are split at 0.8 s and a further 0.5 s, so the test sees Home still missing
        // before the one-second switch and present by 1.3 s. StartGame in GameTest waits 1.1 s for
        // the same reason.
        Commands.StartGame();
        Run("wait 0.8");
        Assert.NotNull(GameObject.Find("Splash"));
        Assert.Null(GameObject.Find("Home"));
        // The music manager is expected to be playing the clip named Theme while the splash screen
        // is still up.
        Assert.Equal("Theme", MusicManager.Instance.GetComponent<AudioSource>().clip.name);
        Assert.True(Advertisement.isInitialized);

        Run("wait 0.5");
        Assert.Null(GameObject.Find("Splash"));
        Assert.NotNull(GameObject.Find("Home"));
    }

    [Fact]
    public void Wallet_ShowsBalancePaddedToFourDigits_AndFollowsChanges()
    {
        Load("Home");
        Assert.Equal("1000", Wallet("Home"));

        // 1000 - 958 = 42, which the wallet pads with zeros to 0042, and the new figure shows
        // without reloading the scene.
        CurrencyManager.RemoveAmount(958);
        Assert.Equal("0042", Wallet("Home"));

        // The Workshop wallet reads the same stored balance after the scene load.
        Load("Workshop");
        Assert.Equal("0042", Wallet("Workshop"));

        // Removing 100 from a balance of 42 is expected to show 0000 rather than a negative
        // figure.
        CurrencyManager.RemoveAmount(100);
        Assert.Equal("0000", Wallet("Workshop"));
    }

    [Fact]
    public void RewardedVideo_Finished_Adds500()
    {
        // GameTest's constructor set Advertisement.NextResult to Finished, so the rewarded video
        // completes and 1000 + 500 gives 1500.
        StartGame();
        Run("tap Home/Reward");
        Assert.Contains("placement : rewardedVideo", Output);
        Assert.Equal("1500", Wallet("Home"));
    }

    [Fact]
    public void OtherAds_ShowInterstitial_AndForcedAdHandsItsOutcome()
    {
        StartGame();
        Run("tap Home/Interstitial");
        // The vg_interstitial stub only logs this text, so the log is the only sign that the ad
        // was asked for.
        Assert.Contains("interstitial shown", Output);

        string outcome = null;
        // The outcome is read straight after Show, so the callback has to run before Show returns
        // and pass the string Finished.
        new GameObject("Ad").AddComponent<ShowForcedAdmobAd>().Show(result => outcome = result);
        Assert.Equal("Finished", outcome);
    }

    [Fact]
    public void MoreGames_OpensStoreAddress()
    {
        Load("Home");
        Run("tap Home/MoreGames");
        // The store address is checked through the logged OpenURL line.
        Assert.Contains("OpenURL: market://search?q=pub:Example+Studio", Output);
    }

    [Fact]
    public void NotificationToggle_SavesChoice_AndSwitchesLocalServiceOff()
    {
        Load("Home");
        // Notifications start on because GameTest's constructor enables them.
        Assert.True(Find<Toggle>("Home/Notifications").isOn);

        Run("tap Home/Notifications");
        Assert.False(Find<Toggle>("Home/Notifications").isOn);
        // GetInt falls back to 1 here, so reading 0 proves that the off choice was written to
        // PlayerPrefs.
        Assert.Equal(0, PlayerPrefs.GetInt("Notification_Manager_Enabled", 1));

        // With notifications off, the first notification produces only the disabled warning, and
        // its title must not appear.
        Run("gui Notification 1");
        Assert.Contains("Local notifications are disabled", Output);
        Assert.DoesNotContain("First Notification", Output);

        // A second tap flips the toggle back and enables notifications again.
        Run("tap Home/Notifications");
        Assert.True(NotificationManager.GetEnabledState());
    }

    [Fact]
    public void LocalNotifications_PostScheduleRepeatAndCancel()
    {
        Load("Home");
        // The first notification is due at once, and the VoxelBusters stub delivers due
        // notifications immediately, so the receive event and the title and body are logged before
        // Run returns.
        Run("gui Notification 1");
        Assert.Contains("DidReceiveLocalNotificationEvent", Output);
        Assert.Contains("Notification : First Notification Hello World!", Output);

        Run("gui Notification 2", "gui Notification 3");
        // The stub keeps only future or repeating notifications, so exactly the two from buttons 2
        // and 3 are held, in scheduling order. The first is dated more than 3 s ahead and the
        // second repeats every minute.
        var scheduled = NPBinding.NotificationService.ScheduledNotifications;
        Assert.Equal(2, scheduled.Count);
        Assert.True(scheduled[0].FireDate > DateTime.Now.AddSeconds(3));
        Assert.Equal(VoxelBusters.NativePlugins.eNotificationRepeatInterval.MINUTE, scheduled[1].RepeatInterval);

        Run("gui Cancel All Notifications");
        Assert.Empty(NPBinding.NotificationService.ScheduledNotifications);
    }

    [Fact]
    public void RemoteNotifications_RegisterAnswerReachesOnFinishedRegister()
    {
        Load("Home");
        // The stub answers a registration at once with a null token and an error text, so error is
        // already set when the call returns.
        IRemoteNotification remote = new RemoteNotificationFactory().GetNotificationService();
        remote.SetEnabledState(true);
        string error = null;
        remote.OnFinishedRegister += (token, message) => error = message;

        remote.RegisterForRemoteNotifications();
        Assert.Contains("No push notification service", error);
    }

    [Fact]
    public void Analytics_LaunchedWithNotification_SendsOneEvent()
    {
        StartGame();
        // The events already sent are counted first, because StartGame may have sent some. Only
        // the two events appended after that count are checked, in call order.
        NotificationToAnalytics toAnalytics = new GameObject("Launch").AddComponent<NotificationToAnalytics>();
        int sent = AnalyticsService.SentEvents.Count;

        toAnalytics.LaunchedWithLocal();
        toAnalytics.LaunchedWithRemote();

        Assert.Equal(sent + 2, AnalyticsService.SentEvents.Count);
        Assert.Equal(("Launched With Notification", "Local"), AnalyticsService.SentEvents[sent]);
        Assert.Equal(("Launched With Notification", "Remote"), AnalyticsService.SentEvents[sent + 1]);
    }

    [Fact]
    public void Music_OneManagerSurvivesLoads_PlaysWithVolume_AndSavesIsEnabled()
    {
        StartGame();
        // The test expects the same manager, and its Music object, after loading Workshop and then
        // Splash again, so the second Splash must not replace the manager.
        MusicManager manager = MusicManager.Instance;
        Load("Workshop");
        Load("Splash");
        Assert.Same(manager, MusicManager.Instance);
        Assert.NotNull(GameObject.Find("Music"));

        PlayMusic play = new GameObject("Song").AddComponent<PlayMusic>();
        // The clip and volume are private fields set through EngineHost.SetField before the next
        // frame, and during that frame PlayMusic is expected to start the song and log it.
        EngineHost.SetField(play, "_clip", new AudioClip { name = "Song" });
        EngineHost.SetField(play, "_volume", 0.5f);
        Commands.Frames(1);
        Assert.Contains("playing Song at volume 0.5", Output);

        // Turning music off is saved under MUSIC_SAVE_KEY. GetInt defaults to 1, so reading 0
        // proves the value was written.
        manager.IsEnabled = false;
        Assert.Equal(0, PlayerPrefs.GetInt("MUSIC_SAVE_KEY", 1));
        Assert.False(manager.IsEnabled);

        // While music is disabled, a newly added PlayMusic must not start its clip.
        EngineHost.SetField(new GameObject("Quiet").AddComponent<PlayMusic>(), "_clip", new AudioClip { name = "Quiet" });
        Commands.Frames(1);
        Assert.DoesNotContain("playing Quiet", Output);
    }

    [Fact]
    public void SceneButtons_LoadWorkshopAndShow_AndHomeButtonsReturn()
    {
        Load("Home");
        // Each scene button is expected to unload the scene it was pressed in, so Home is gone
        // once Workshop is up.
        Run("tap Home/Make");
        Assert.NotNull(GameObject.Find("Workshop"));
        Assert.Null(GameObject.Find("Home"));

        Run("tap Workshop/Home", "tap Home/Show");
        Assert.NotNull(GameObject.Find("Show"));

        Run("tap Show/Home");
        Assert.NotNull(GameObject.Find("Home"));
    }

    [Fact]
    public void ShopLists_OneItemPerCatalogueEntryWithPrice_AndScroll()
    {
        Load("Workshop");
        Transform colours = Find("Workshop/Colours").transform;
        // Colours is a list and Effects an array, hence Count and Length. Each child must mirror
        // the catalogue entry at the same index and show that entry's cost as its text.
        Assert.Equal(Catalogue.Colours.Count, colours.childCount);
        for (int i = 0; i < colours.childCount; i++)
        {
            Assert.Equal(Catalogue.Colours[i].Data.Color, colours.GetChild(i).GetComponent<ColourView>().GetInfo().Color);
            Assert.Equal(Catalogue.Colours[i].Cost.ToString(), colours.GetChild(i).GetComponentInChildren<Text>().text);
        }

        Transform effects = Find("Workshop/Effects").transform;
        Assert.Equal(Catalogue.Effects.Length, effects.childCount);
        for (int i = 0; i < effects.childCount; i++)
        {
            Assert.Equal(Catalogue.Effects[i].Data.Effect.ID, effects.GetChild(i).GetComponent<EffectView>().GetInfo().Effect.ID);
            Assert.Equal(Catalogue.Effects[i].Cost.ToString(), effects.GetChild(i).GetComponentInChildren<Text>().text);
        }

        // Down, down, up nets one step down. Expecting 0.9 to three decimals means a step of 0.1
        // from 1, the starting value in the ScrollRect stub.
        Run("tap Workshop/EffectsDown", "tap Workshop/EffectsDown", "tap Workshop/EffectsUp");
        Assert.Equal(0.9f, Find<ScrollRect>("Workshop/Effects").verticalNormalizedPosition, 3);
    }

    [Fact]
    public void BuySegment_ChargesCost_ShowsNextSlotAndMovesRoof()
    {
        Load("Workshop");
        // Slot3 stays hidden until the segment before it is bought.
        Assert.False(Find("Workshop/Flare/Slot3").activeSelf);

        // The wallet dropping from 1000 to 0750 means Slot2 costs 250. Buying it reveals Slot3,
        // and the roof is expected at a local height of 220.
        Run("tap Workshop/Flare/Slot2");

        Assert.Equal("0750", Wallet("Workshop"));
        Assert.True(Find<Buyable>("Workshop/Flare/Slot2").IsBought);
        Assert.True(Find("Workshop/Flare/Slot3").activeSelf);
        Assert.Equal(220f, Find("Workshop/Flare/Roof").transform.localPosition.y);
    }

    [Fact]
    public void Design_DropsChargeColourAndEffect_AndKeysStopAndAllowDrops()
    {
        Load("Workshop");
        // Dropping colour #3 on Slot1 costs 100 (1000 to 900) and paints the slot green.
        Run("drag Workshop/Colours/#3 Workshop/Flare/Slot1");
        Assert.Equal("0900", Wallet("Workshop"));
        Assert.Equal(new Color(0f, 1f, 0f), Find<Image>("Workshop/Flare/Slot1").color);

        // Effect #2 costs another 100 (900 to 800) and turns on the slot's effect icon, which is
        // expected to be the sprite named EffectIcon1.
        Run("drag Workshop/Effects/#2 Workshop/Flare/Slot1");
        Assert.Equal("0800", Wallet("Workshop"));
        Image icon = Find<Image>("Workshop/Flare/Slot1/Effect");
        Assert.True(icon.enabled);
        Assert.Equal("EffectIcon1", icon.sprite.name);

        // The roof takes a colour too: colour #2 costs 50 (800 to 750) and makes the roof red.
        Run("drag Workshop/Colours/#2 Workshop/Flare/Roof");
        Assert.Equal("0750", Wallet("Workshop"));
        Assert.Equal(new Color(1f, 0f, 0f), Find<Image>("Workshop/Flare/Roof").color);

        // After key D the drop is ignored and the wallet stays at 750. After key A the same drop
        // goes through, and swapping green for colour #4 costs a net 50.
        Run("key D", "drag Workshop/Colours/#4 Workshop/Flare/Slot1");
        Assert.Equal("0750", Wallet("Workshop"));
        Run("key A", "drag Workshop/Colours/#4 Workshop/Flare/Slot1");
        Assert.Equal("0700", Wallet("Workshop"));

        // Setting the roof's private _dropType to Effects makes it refuse a colour, so the wallet
        // stays at 700.
        EngineHost.SetField(Find<DropHandler>("Workshop/Flare/Roof"), "_dropType", DropHandler.Type.Effects);
        Run("drag Workshop/Colours/#3 Workshop/Flare/Roof");
        Assert.Equal("0700", Wallet("Workshop"));
    }

    [Fact]
    public void Tutorial_StepsShowInTurn_AndCompleteAfterSave()
    {
        Load("Workshop");
        // Only step 1 shows at first. Each finished action hides one step and shows the next, and
        // Done appears only after Save.
        Assert.True(Find("Workshop/Tutorial/Step1").activeSelf);
        Assert.False(Find("Workshop/Tutorial/Step2").activeSelf);

        Run("drag Workshop/Colours/#2 Workshop/Flare/Slot1");
        Assert.False(Find("Workshop/Tutorial/Step1").activeSelf);
        Assert.True(Find("Workshop/Tutorial/Step2").activeSelf);

        Run("drag Workshop/Effects/#2 Workshop/Flare/Slot1");
        Assert.True(Find("Workshop/Tutorial/Step3").activeSelf);
        Assert.False(Find("Workshop/Tutorial/Done").activeSelf);

        Run("tap Workshop/Save");
        Assert.False(Find("Workshop/Tutorial/Step3").activeSelf);
        Assert.True(Find("Workshop/Tutorial/Done").activeSelf);
    }

    [Fact]
    public void Save_PutsDesignedFlareInInventory_AndItLoadsBack()
    {
        Load("Workshop");
        // Slot1 gets green and effect #3, Slot2 is bought and the roof gets colour #4, and then
        // the flare is saved.
        Run("drag Workshop/Colours/#3 Workshop/Flare/Slot1",
            "drag Workshop/Effects/#3 Workshop/Flare/Slot1",
            "tap Workshop/Flare/Slot2",
            "drag Workshop/Colours/#4 Workshop/Flare/Roof",
            "tap Workshop/Save");

        // Reloading reads back what Save stored, so the checks below cover the stored form and not
        // just the live inventory.
        Inventory.Load();
        FlareInfo flare = Assert.Single(Inventory.Flares);
        // There are four slots: Slot1 starts bought and Slot2 was bought. The effect from list
        // entry #3 is expected to have ID 2, and the roof's first part to be blue.
        Assert.Equal(new bool[] { true, true, false, false }, flare.SlotInfos.Select(slot => slot.IsBought).ToArray());
        Assert.Equal(new Color(0f, 1f, 0f), flare.SlotInfos[0].ColourInfo.Color);
        Assert.Equal(2, flare.SlotInfos[0].Effect.Effect.ID);
        Assert.Equal(new Color(0f, 0f, 1f), flare.RoofInfo.Parts[0].ColourInfo.Color);
    }

    [Fact]
    public void ShowList_OneFlarePerSavedFlare_DrawnAsSavedAtThirtyPercent()
    {
        Load("Workshop");
        // Saving twice without changes stores two flares, so the show list gets two entries.
        Run("drag Workshop/Colours/#3 Workshop/Flare/Slot1", "tap Workshop/Save", "tap Workshop/Save");

        Load("Show");
        Transform list = Find("Show/List").transform;
        Assert.Equal(2, list.childCount);
        // Each entry is drawn at 0.3 scale, and only bought slots are active, so Slot2 is hidden.
        Assert.Equal(0.3f, list.GetChild(0).localScale.x);
        Assert.Equal(new Color(0f, 1f, 0f), Find<Image>("Show/List/#1/Slot1").color);
        Assert.True(Find("Show/List/#1/Slot1").activeSelf);
        Assert.False(Find("Show/List/#1/Slot2").activeSelf);
    }

    [Fact]
    public void Launch_DroppedFlareFliesExplodesAndEndsTheShow()
    {
        Load("Workshop");
        Run("drag Workshop/Colours/#3 Workshop/Flare/Slot1", "drag Workshop/Effects/#2 Workshop/Flare/Slot1", "tap Workshop/Save");
        Load("Show");

        // A drag onto Ground through Run is expected to leave the flare in the list. The launch
        // below needs a drag begun and ended by hand, with a frame in between.
        Run("drag Show/List/#1 Show/Ground");
        Assert.Equal(1, Find("Show/List").transform.childCount);

        var drag = Commands.BeginDrag(Find("Show/List/#1"));
        Commands.Frames(1);
        // The ground's Glow shows while the drag is held. Ending the drag hides it, turns off list
        // scrolling and takes the flare out of the list.
        Assert.True(Find("Show/Ground/Glow").activeSelf);
        Commands.EndDrag(drag, drag.pointerDrag);
        Commands.Frames(1);
        Assert.False(Find("Show/Ground/Glow").activeSelf);
        Assert.False(Find<ScrollRect>("Show/List").enabled);
        Assert.Equal(0, Find("Show/List").transform.childCount);

        // Tapping the launched clone and waiting 1.5 s is expected to fly it above a height of
        // 1000, log a green burst, remove the flare from the inventory and show ShowOver.
        Run("tap Show/Flare(Clone)", "wait 1.5");
        Assert.True(Find("Show/Flare(Clone)").transform.position.y > 1000f);
        Assert.Contains("burst in RGBA(0.000, 1.000, 0.000, 1.000)", Output);
        Assert.Empty(Inventory.Flares);
        Assert.True(Find("Show/ShowOver").activeSelf);

        // Two seconds later every child of Effects must be inactive, and twelve of them must carry
        // an Explosion.
        Run("wait 2");
        Transform effects = Find("Show/Effects").transform;
        int explosions = 0;
        for (int i = 0; i < effects.childCount; i++)
        {
            explosions += effects.GetChild(i).GetComponent<Explosion>() != null ? 1 : 0;
            Assert.False(effects.GetChild(i).gameObject.activeSelf);
        }
        Assert.Equal(12, explosions);
    }

    [Fact]
    public void Wobble_PulsesScaleWithUnscaledTime()
    {
        Load("Home");
        ScaleWobble wobble = Find<ScaleWobble>("Home/Title");
        Run("wait 0.5");
        // The scale is recomputed from the same unscaled time. With speed s and pulseScale p, the
        // y scale should be 1 + cos(time × s) × p, compared to four decimals.
        float expected = 1f + (float)Math.Cos(Time.unscaledTime * wobble.speed) * wobble.pulseScale;
        Assert.Equal(expected, wobble.transform.localScale.y, 4);
    }

    [Fact]
    public void RandomColour_IsAnotherCatalogueColour()
    {
        Color[] catalogue = Catalogue.Colours.Select(colour => colour.Data.Color).ToArray();
        // There are 200 draws away from white. Every draw must be a catalogue colour and never
        // white. A distinct count of catalogue size minus one means white is in the catalogue and
        // every other colour turned up.
        Color[] drawn = Enumerable.Range(0, 200).Select(i => ColorUtility.GetRandomColor(Color.white)).ToArray();

        Assert.All(drawn, colour => Assert.Contains(colour, catalogue));
        Assert.DoesNotContain(Color.white, drawn);
        Assert.Equal(catalogue.Length - 1, drawn.Distinct().Count());
    }

    [Fact]
    public void EditorTestEntries_FillViewsWithRandomCatalogueValues()
    {
        Load("Workshop");
        Color[] catalogue = Catalogue.Colours.Select(colour => colour.Data.Color).ToArray();

        ColourView colourView = Find<ColourView>("Workshop/Flare/Roof");
        // Test fills the roof view with a random catalogue colour.
        colourView.Test();
        Assert.Contains(Find<Image>("Workshop/Flare/Roof").color, catalogue);

        SlotView slotView = Find<SlotView>("Workshop/Flare/Slot4");
        // Test on the hidden Slot4 is expected to show it, mark it bought and paint it a catalogue
        // colour.
        slotView.Test();
        Assert.True(slotView.gameObject.activeSelf);
        Assert.True(slotView.GetInfo().IsBought);
        Assert.Contains(Find<Image>("Workshop/Flare/Slot4").color, catalogue);
    }
}
