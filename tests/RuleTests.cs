/*
 * Checks the rules and failure branches behind the jobs: cost and refund arithmetic, refused
 * purchases, saving a flare through the inventory, income sums, the explosion pool, scroll
 * clamping, sprite lookup, disabled notification services and unfinished rewarded videos. Each
 * test either loads a scene and drives it as JobTests does, or builds data objects directly.
 * Expected money figures start from the balance of 1000 that GameTest leaves.
 */
using System.Collections.Generic;
using Fireworks.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications.Impl;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// These exact colours are compared with Equal; in the cost test below green costs 100 and red
    /// 50.
    /// </summary>
    private static readonly Color Red = new Color(1f, 0f, 0f);
    private static readonly Color Green = new Color(0f, 1f, 0f);

    [Fact]
    public void CostUtility_ChargesMore_RefundsLess_ZeroChangesNothing_ShortChargesNothing()
    {
        Load("Workshop");
        BuyHandler buyHandler = Find<BuyHandler>("Workshop/Shop");
        List<int> reported = new List<int>();
        // Records the signed amount reported after each successful buy: negative for a charge,
        // positive for a refund.
        buyHandler.OnSuccesFullBuyed.AddListener(reported.Add);

        // Green over white charges 100 (1000 to 900). Red over green refunds 50 (900 to 950),
        // which is the new cost set against the old one. Red over red changes nothing and reports
        // nothing.
        Assert.True(CostUtility.BuyAndHandleRefundIfNeeded(buyHandler, Green, Color.white));
        Assert.Equal(900, CurrencyManager.GetAmount());
        Assert.True(CostUtility.BuyAndHandleRefundIfNeeded(buyHandler, Red, Green));
        Assert.Equal(950, CurrencyManager.GetAmount());
        Assert.False(CostUtility.BuyAndHandleRefundIfNeeded(buyHandler, Red, Red));
        Assert.Equal(new[] { -100, 50 }, reported);

        // 950 - 900 leaves 50, which is under green's cost of 100, so the buy fails, charges
        // nothing and shows NotEnoughMoney.
        CurrencyManager.RemoveAmount(900);
        Assert.False(CostUtility.BuyAndHandleRefundIfNeeded(buyHandler, Green, Color.white));
        Assert.Equal(50, CurrencyManager.GetAmount());
        Assert.True(Find("Workshop/NotEnoughMoney").activeSelf);
    }

    [Fact]
    public void BuyHandler_TooLittleMoney_ShowsNotEnoughMoney_AndBuysNothing()
    {
        // Removing 900 before loading leaves 100, short of the 250 that Slot2 costs, so the tap
        // only shows the warning.
        CurrencyManager.RemoveAmount(900);
        Load("Workshop");

        Run("tap Workshop/Flare/Slot2");

        Assert.True(Find("Workshop/NotEnoughMoney").activeSelf);
        Assert.Equal("0100", Wallet("Workshop"));
        Assert.False(Find<Buyable>("Workshop/Flare/Slot2").IsBought);
        Assert.False(Find("Workshop/Flare/Slot3").activeSelf);
    }

    [Fact]
    public void Inventory_SavesAndLoadsWholeFlareThroughJson()
    {
        // Builds one flare with a roof part and two slots, one bought and one not, then saves it
        // and loads it back through the inventory.
        ColourInfo red = new ColourInfo(Red, 2, 5);
        EffectInfo effect = new EffectInfo(3, 3, 15);
        RoofPart part = new RoofPart(10, red, 1, 0);
        FlareInfo flare = new FlareInfo(7, new RoofInfo(new[] { part }, 4, 0),
            new[] { new SlotInfo(red, effect, 2, 0, true), new SlotInfo(red, effect, 1, 0, false) }, 9);

        Inventory.Add(flare);
        Inventory.Save();
        Inventory.Load();

        FlareInfo loaded = Assert.Single(Inventory.Flares);
        // Compares the printed forms of the flare, both slots and the roof part.
        Assert.Equal(flare.ToString(), loaded.ToString());
        Assert.Equal(new[] { flare.SlotInfos[0].ToString(), flare.SlotInfos[1].ToString() }, new[] { loaded.SlotInfos[0].ToString(), loaded.SlotInfos[1].ToString() });
        Assert.Equal(3, loaded.SlotInfos[1].Effect.Icon.SpriteID);
        Assert.Equal(part.ToString(), loaded.RoofInfo.Parts[0].ToString());
        // Remove must report success for the loaded flare.
        Assert.True(Inventory.Remove(Inventory.Flares[0]));
    }

    [Fact]
    public void Incomes_AreSummedFromColoursEffectsAndParts()
    {
        ColourInfo colour = new ColourInfo(Red, 0, 2);
        EffectInfo effect = new EffectInfo(1, 1, 3);

        // The slot's income of 5 is the colour's 2 plus the effect's 3. The roof part takes its
        // colour's 2, and the roof sums its parts, 2 + 6 = 8.
        Assert.Equal(5, (int)new SlotInfo(colour, effect, 0, 100, true).Income);
        Assert.Equal(2, (int)new RoofPart(0, colour, 0, 100).Income);
        RoofPart other = new RoofPart(0, new ColourInfo(Red, 0, 6), 0, 0);
        Assert.Equal(8, (int)new RoofInfo(new[] { new RoofPart(0, colour, 0, 0), other }, 0, 100).Income);
    }

    [Fact]
    public void EffectsPool_GrowsPastPremadeExplosions_AndTakesThemBack()
    {
        Load("Show");
        EffectsPool pool = Find<EffectsPool>("Show/Effects");

        // Five explosions of ID 1 must all be non-null and distinct. An unknown ID, 99, gives null
        // entries rather than throwing.
        Explosion[] taken = pool.GetEffects(1, 5);
        Assert.All(taken, explosion => Assert.NotNull(explosion));
        Assert.Equal(5, new HashSet<Explosion>(taken).Count);
        Assert.All(pool.GetEffects(99, 2), explosion => Assert.Null(explosion));

        foreach (Explosion explosion in taken)
        {
            // Returning an explosion deactivates it and puts it back under Show/Effects.
            pool.ReturnToPool(1, explosion);
            Assert.False(explosion.gameObject.activeSelf);
            Assert.Same(Find("Show/Effects").transform, explosion.transform.parent);
        }
        // The first explosion returned is handed out again first.
        Assert.Same(taken[0], pool.GetEffect(1));
    }

    [Fact]
    public void ControlScrollRect_KeepsPositionWithinZeroToOne()
    {
        Load("Workshop");
        ControlScrollRect control = Find<ControlScrollRect>("Workshop/Colours");
        ScrollRect scroll = Find<ScrollRect>("Workshop/Colours");

        // At the top, a tap up stays at 1. A step down from 0.05 and a direct set of -3 both stop
        // at 0.
        Run("tap Workshop/ColoursUp");
        Assert.Equal(1f, scroll.verticalNormalizedPosition);

        control.SetVerticalNormalizedPosition(0.05f);
        Run("tap Workshop/ColoursDown");
        Assert.Equal(0f, scroll.verticalNormalizedPosition);

        control.SetVerticalNormalizedPosition(-3f);
        Assert.Equal(0f, scroll.verticalNormalizedPosition);
    }

    [Fact]
    public void SpriteFactory_UnknownIdGivesPlaceholder_WhichMapsToZero()
    {
        // An unknown ID gives the shared placeholder sprite and data, and the placeholder maps
        // back to ID 0. A known ID round-trips.
        Assert.Same(SpriteFactory.EmptySprite, SpriteFactory.GetSprite(999));
        Assert.Same(SpriteFactory.EmptySpriteData, SpriteFactory.GetSpriteData(999));
        Assert.Equal(0, SpriteFactory.GetSpriteID(SpriteFactory.EmptySprite));
        Assert.Equal("EffectIcon2", SpriteFactory.GetSprite(2).name);
        Assert.Equal(2, SpriteFactory.GetSpriteID(SpriteFactory.GetSprite(2)));
    }

    [Fact]
    public void NotificationServices_DoNothingButWarnWhileDisabled()
    {
        // The test expects these fresh services to be disabled, even though GameTest's constructor
        // enabled NotificationManager, so posting, scheduling and registering only warn.
        ILocalNotification local = new LocalNotificationFactory().GetNotificationService();
        IRemoteNotification remote = new RemoteNotificationFactory().GetNotificationService();
        int received = 0;
        local.OnNotificationReceivedEvent += notification => received++;
        remote.OnFinishedRegister += (token, error) => received++;

        local.PostLocalNotification(new NotificationBuilder().SetTitle("Off").Build());
        local.ScheduleNotification(System.DateTime.Now.AddHours(1), new NotificationBuilder().Build());
        remote.RegisterForRemoteNotifications();

        Assert.Equal(0, received);
        // Any entry here could only come from this test, because GameTest's constructor cancelled
        // all notifications.
        Assert.Empty(NPBinding.NotificationService.ScheduledNotifications);
        Assert.Contains("Local notifications are disabled", Output);
        Assert.Contains("Remote notifications is disabled", Output);

        // Enabling only the local service lets the next post reach the handler once.
        local.SetEnabledState(true);
        local.PostLocalNotification(new NotificationBuilder().SetTitle("On").Build());
        Assert.Equal(1, received);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void RewardedVideo_NotFinished_GivesNoReward(ShowResult result)
    {
        StartGame();
        // NextResult is set after StartGame, so only this tap sees Skipped or Failed, and the
        // wallet stays at 1000.
        Advertisement.NextResult = result;

        Run("tap Home/Reward");

        Assert.Equal("1000", Wallet("Home"));
    }
}
