/*
 * Builds the game's four scenes in code. Build makes an inactive root and hands it to the builder
 * for the named scene. Each builder adds components to child objects, fills their private
 * serialized fields through Set, and joins their UnityEvents and Button clicks to each other's
 * methods. Register hands Build to EngineHost and makes the shared Explosion prefab; it has to run
 * before a scene is built. BuildFlare and ShopList are parts used by the Workshop and Show scenes,
 * and Child and Set are helpers that every builder uses.
 */
using System;
using Fireworks.Views;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Analysis;
using WelbeVel.Notifications;

/// <summary>
/// Builds, from the game's own classes, the scenes Unity would load from the project's scene
/// files. Each scene's objects sit under one root named after it; the root is activated last, so
/// every serialized field is set before the scripts wake.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Static, so once Register has run, later calls from Commands.LoadScene return at once for the
    /// rest of the process.
    /// </summary>
    private static bool _isRegistered;

    /// <summary>
    /// Registers the scene builder and the prefabs that assets name, once.
    /// </summary>
    public static void Register()
    {
        if (_isRegistered)
        {
            return;
        }
        _isRegistered = true;
        EngineHost.SetSceneBuilder(Build);
        // As in the project's script execution order: the wallet view listens before its handler
        // announces the first amount.
        EngineHost.SetExecutionOrder(typeof(CurrencyView), -1);

        // The holder is made inactive before Explosion is added under it, so the prefab's scripts
        // never wake. DontDestroyOnLoad keeps the prefab alive across scene loads, so the
        // registered object stays valid.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(prefabs);
        GameObject explosion = Child(prefabs.transform, "Explosion");
        explosion.AddComponent<ParticleSystem>();
        explosion.AddComponent<Explosion>();
        EngineHost.RegisterPrefab("Explosion", explosion);
    }

    public static void Build(string scene)
    {
        GameObject root = new GameObject(scene);
        root.SetActive(false);
        switch (scene)
        {
            case "Splash": BuildSplash(root.transform); break;
            case "Home": BuildHome(root.transform); break;
            case "Workshop": BuildWorkshop(root.transform); break;
            case "Show": BuildShow(root.transform); break;
            default: throw new ArgumentException("No scene named " + scene);
        }
        root.SetActive(true);
    }

    private static void BuildSplash(Transform root)
    {
        GameObject music = Child(root, "Music");
        music.AddComponent<MusicManager>();
        // The clip is a bare AudioClip that has only its name set.
        Set(music.AddComponent<PlayMusic>(), "_clip", new AudioClip { name = "Theme" });

        Child(root, "Ads").AddComponent<InitUnityAds>();
        Child(root, "Analytics").AddComponent<AnalyticsManager>();

        GameObject loader = Child(root, "Loader");
        // AutomaticSceneSwitch gets the SwitchScene on the same Loader object.
        Set(loader.AddComponent<AutomaticSceneSwitch>(), "_switchScene", loader.AddComponent<SwitchScene>());
    }

    private static void BuildHome(Transform root)
    {
        Child(root, "Wallet").AddComponent<CurrencyView>();
        SceneButton(root, "Make", "Workshop");
        SceneButton(root, "Show", "Show");
        Child(root, "Reward").AddComponent<MoneyVideoReward>();

        GameObject interstitial = Child(root, "Interstitial");
        // The click is wired straight to the ShowAd of the ShowInterstitialAd added in this same
        // statement.
        interstitial.AddComponent<Button>().onClick.AddListener(interstitial.AddComponent<ShowInterstitialAd>().ShowAd);
        Child(root, "InterstitialAds").AddComponent<vg_interstitial>();

        Child(root, "MoreGames").AddComponent<MoreGames>();
        Child(root, "Notifications").AddComponent<NotificationToggleButton>();
        Child(root, "NotificationTest").AddComponent<Test>();

        GameObject title = Child(root, "Title");
        // ScaleWobble's public fields are set directly: it pulses by 0.1 around unit scale at
        // speed 2.
        title.AddComponent<Text>().text = "Fireworks";
        ScaleWobble wobble = title.AddComponent<ScaleWobble>();
        wobble.pulseScale = 0.1f;
        wobble.startScale = Vector3.one;
        wobble.speed = 2f;
    }

    private static void BuildWorkshop(Transform root)
    {
        GameObject wallet = Child(root, "Wallet");
        wallet.AddComponent<CurrencyView>();

        GameObject shop = Child(root, "Shop");
        BuyHandler buyHandler = shop.AddComponent<BuyHandler>();
        // The CurrencyHandler is looked up on the wallet after CurrencyView is added. Nothing here
        // adds one, so it has to be on the wallet by this point.
        Set(buyHandler, "_currencyHandler", wallet.GetComponent<CurrencyHandler>());
        // Starts inactive; a not-enough-money event from the BuyHandler shows it.
        GameObject notEnoughMoney = Child(root, "NotEnoughMoney", false);
        notEnoughMoney.AddComponent<Text>().text = "Not enough money";
        buyHandler.OnNotEnoughMoney.AddListener(() => notEnoughMoney.SetActive(true));

        GameObject dragObject = Child(root, "DragObject");
        dragObject.AddComponent<ColourView>();
        Set(dragObject.AddComponent<EffectView>(), "_iconView", Child(dragObject.transform, "Icon").AddComponent<IconView>());
        dragObject.AddComponent<DragabbleObject>();

        // An inactive holder for the list item templates, so the Colour and Effect items under it
        // never wake by themselves.
        GameObject prefabs = Child(root, "Prefabs", false);
        GameObject colourItem = Child(prefabs.transform, "Colour");
        ColourView colourView = colourItem.AddComponent<ColourView>();
        Set(colourView, "_showCost", true);
        Set(colourView, "_costText", Child(colourItem.transform, "Cost").AddComponent<Text>());
        Set(colourItem.AddComponent<DragDrop>(), "_dropType", DropHandler.Type.Colour);
        GameObject effectItem = Child(prefabs.transform, "Effect");
        EffectView effectView = effectItem.AddComponent<EffectView>();
        Set(effectView, "_showCost", true);
        Set(effectView, "_iconView", Child(effectItem.transform, "Icon").AddComponent<IconView>());
        Set(effectView, "_costText", Child(effectItem.transform, "Cost").AddComponent<Text>());
        Set(effectItem.AddComponent<DragDrop>(), "_dropType", DropHandler.Type.Effects);

        // Each list gets its template's view as _prefab.
        ShopList<ColourList, ColourView>(root, "Colours", colourView);
        ShopList<EffectsList, EffectView>(root, "Effects", effectView);

        GameObject flare = BuildFlare(root, true);
        // BuildFlare adds the roof last, so the last child is the roof and every earlier child is
        // a slot. With five children, the roof is child 4 and slots holds children 0 to 3.
        Transform roof = flare.transform.GetChild(flare.transform.childCount - 1);
        GameObject[] slots = new GameObject[flare.transform.childCount - 1];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = flare.transform.GetChild(i).gameObject;
        }

        FlareResizer resizer = Child(root, "Resizer").AddComponent<FlareResizer>();
        Set(resizer, "_roof", roof.gameObject);
        Set(resizer, "_segments", slots);
        Set(resizer, "_automatic", true);

        // foreach gives each pass a fresh slot variable, so every lambda marks and resizes its own
        // slot.
        foreach (GameObject slot in slots)
        {
            Buyable buyable = slot.GetComponent<Buyable>();
            buyable.OnBuyEvent.AddListener(buyHandler.Buy);
            buyable.OnBought.AddListener(() => slot.GetComponent<SlotView>().SetIsBought(true));
            buyable.OnBought.AddListener(() => resizer.Resize());
            slot.AddComponent<Button>().onClick.AddListener(buyable.TryToBuy);
            Set(slot.AddComponent<DropHandler>(), "_dropType", DropHandler.Type.Mixed);
        }
        // Slot1 starts bought, and its cost from BuildFlare is 250 × 0 = 0. It also carries
        // AutoBuy.
        Set(slots[0].GetComponent<Buyable>(), "_isBought", true);
        slots[0].AddComponent<AutoBuy>();
        // The roof accepts only colours, while the slots take the Mixed type.
        Set(roof.gameObject.AddComponent<DropHandler>(), "_dropType", DropHandler.Type.Colour);

        GameObject tutorial = Child(root, "Tutorial");
        MakeFlareTutorial makeFlare = tutorial.AddComponent<MakeFlareTutorial>();
        string[] texts = { "Drag a colour onto the flare", "Drag an effect onto a segment", "Save your flare" };
        MakeFlareTutorial.TutorialStep[] steps = new MakeFlareTutorial.TutorialStep[texts.Length];
        for (int i = 0; i < texts.Length; i++)
        {
            GameObject step = Child(tutorial.transform, "Step" + (i + 1), false);
            step.AddComponent<Text>().text = texts[i];
            // Step IDs run 1 to 3, and each step enables only its own inactive text.
            steps[i] = new MakeFlareTutorial.TutorialStep { ID = i + 1, EnableList = new[] { step } };
        }
        Set(makeFlare, "_steps", steps);
        GameObject done = Child(tutorial.transform, "Done", false);
        done.AddComponent<Text>().text = "Flare made!";
        makeFlare.OnTutorialCompleted.AddListener(() => done.SetActive(true));

        // Passing true also finds handlers on inactive objects, such as Slot2 to Slot4, which
        // start hidden in the workshop. Any colour drop completes step 1, and any effect drop
        // completes step 2.
        foreach (DropHandler dropHandler in flare.GetComponentsInChildren<DropHandler>(true))
        {
            Set(dropHandler, "_isEnabled", true);
            Set(dropHandler, "_buyHandler", buyHandler);
            dropHandler.OnDropEventColor.AddListener(colour => makeFlare.CompleteStepWithID(1));
            dropHandler.OnDropEventEffect.AddListener(sprite => makeFlare.CompleteStepWithID(2));
        }

        GameObject save = Child(root, "Save");
        InventoryHelper inventoryHelper = save.AddComponent<InventoryHelper>();
        Set(inventoryHelper, "_flareView", flare.GetComponent<FlareView>());
        Button saveButton = save.AddComponent<Button>();
        saveButton.onClick.AddListener(inventoryHelper.AddFlare);
        // Added after AddFlare, so a save completes tutorial step 3.
        saveButton.onClick.AddListener(() => makeFlare.CompleteStepWithID(3));

        SceneButton(root, "Home", "Home");
    }

    private static void BuildShow(Transform root)
    {
        // The Canvas sits on the root itself, and it is handed to the inventory as _canvas.
        root.gameObject.AddComponent<Canvas>();
        GameObject prefabs = Child(root, "Prefabs", false);

        // The show's flare is a template under the inactive holder. It is built with isWorkshop
        // false, so it has no Buyable and every slot is inactive.
        GameObject flare = BuildFlare(prefabs.transform, false);
        ConsumableFlare consumable = flare.AddComponent<ConsumableFlare>();
        Set(consumable, "_flareView", flare.GetComponent<FlareView>());
        DragShowConsumable drag = flare.AddComponent<DragShowConsumable>();
        LaunchFlare launch = flare.AddComponent<LaunchFlare>();
        // Kinematic, so physics does not move the flare by itself.
        flare.AddComponent<Rigidbody2D>().isKinematic = true;
        IgniteFlare ignite = flare.AddComponent<IgniteFlare>();
        consumable.OnInfoSet.AddListener(ignite.SetInfo);
        // Drag and drop state goes to LaunchFlare. A launch then ignites the flare with the info
        // that ConsumableFlare passed to IgniteFlare, and consumes it.
        drag.OnDragStateChanged.AddListener(launch.OnDragStateChanged);
        drag.OnDropStateChanged.AddListener(launch.OnDropStateChanged);
        launch.OnLaunched.AddListener(ignite.Ignite);
        launch.OnLaunched.AddListener(consumable.Consume);

        GameObject list = Child(root, "List");
        FireworkShowInventory inventory = list.AddComponent<FireworkShowInventory>();
        Set(inventory, "_canvas", root.GetComponent<Canvas>());
        // The inventory's template is the ConsumableFlare on the template flare.
        Set(inventory, "_prefab", consumable);
        Set(inventory, "_parent", list.transform);
        // This ScrollRect is the swipe that CheckShowComplete.DisableSwipe turns off when a flare
        // is dropped.
        ScrollRect swipe = list.AddComponent<ScrollRect>();

        GameObject ground = Child(root, "Ground");
        // The glow child starts inactive, and GroundGlow holds it as _groundGlow.
        Set(ground.AddComponent<GroundGlow>(), "_groundGlow", Child(ground.transform, "Glow", false));

        GameObject showOver = Child(root, "ShowOver", false);
        showOver.AddComponent<Text>().text = "Show over";
        CheckShowComplete check = Child(root, "ShowCheck").AddComponent<CheckShowComplete>();
        Set(check, "_swipe", swipe);
        // CheckShowComplete raises this only when Inventory.Flares is null or empty.
        check.OnShowComplete.AddListener(() => showOver.SetActive(true));

        // The effect template sits under the inactive holder, and the pool places both effects and
        // explosions under Effects.
        GameObject holder = Child(prefabs.transform, "EffectPrefab");
        GameObject effects = Child(root, "Effects");
        EffectsPool pool = effects.AddComponent<EffectsPool>();
        Set(pool, "_effectPrefab", holder.AddComponent<EffectPrefab>());
        Set(pool, "_effectPrefabParent", effects.transform);
        Set(pool, "_explosionParent", effects.transform);
        EffectsManager manager = effects.AddComponent<EffectsManager>();
        // Database.GetDatabase loads the shared catalogue from Resources on first use.
        Set(manager, "_database", Database.GetDatabase());
        Set(manager, "_pool", pool);

        SceneButton(root, "Home", "Home");
    }

    /// <summary>
    /// A flare: Slot1 to Slot4, each a SlotView with its ColourView and an effect child, then the
    /// roof. In the workshop the slots can be bought and Slot1 shows; in the show the slots stay
    /// hidden until a saved flare shows them.
    /// </summary>
    private static GameObject BuildFlare(Transform parent, bool isWorkshop)
    {
        GameObject flare = Child(parent, "Flare");
        FlareView flareView = flare.AddComponent<FlareView>();
        SlotView[] slotViews = new SlotView[4];
        for (int i = 0; i < slotViews.Length; i++)
        {
            // In the workshop only Slot1 is active. In the show every slot starts inactive.
            GameObject slot = Child(flare.transform, "Slot" + (i + 1), isWorkshop && i == 0);
            // The slots are stacked 100 units apart, from Slot1 at y 0 to Slot4 at y 300.
            slot.transform.localPosition = new Vector3(0f, 100f * i, 0f);
            GameObject effect = Child(slot.transform, "Effect");
            EffectView effectView = effect.AddComponent<EffectView>();
            Set(effectView, "_iconView", effect.AddComponent<IconView>());
            slotViews[i] = slot.AddComponent<SlotView>();
            Set(slotViews[i], "_colourView", slot.AddComponent<ColourView>());
            Set(slotViews[i], "_effectView", effectView);
            if (isWorkshop)
            {
                // Costs are 0, 250, 500 and 750 for Slot1 to Slot4.
                Set(slot.AddComponent<Buyable>(), "_cost", 250 * i);
            }
        }

        // The roof is created after the slots so that it is the last child, which BuildWorkshop
        // relies on when it splits roof from slots.
        GameObject roof = Child(flare.transform, "Roof");
        RoofView roofView = roof.AddComponent<RoofView>();
        // The roof has a single part, on the roof object itself.
        Set(roofView, "_roofPartViews", new[] { roof.AddComponent<RoofPartView>() });
        Set(flareView, "_slotViews", slotViews);
        Set(flareView, "_roofView", roofView);
        return flare;
    }

    /// <summary>
    /// A shop list under the root with its Up and Down buttons.
    /// </summary>
    private static void ShopList<TList, TView>(Transform root, string name, TView prefab) where TList : BuyableItemsList<TView>
    {
        GameObject list = Child(root, name);
        TList items = list.AddComponent<TList>();
        Set(items, "_parent", list.transform);
        Set(items, "_prefab", prefab);
        ControlScrollRect scroll = list.AddComponent<ControlScrollRect>();
        // The buttons are siblings of the list under root, named for example ColoursUp and
        // ColoursDown, and they call the list's ControlScrollRect.
        Child(root, name + "Up").AddComponent<Button>().onClick.AddListener(scroll.Up);
        Child(root, name + "Down").AddComponent<Button>().onClick.AddListener(scroll.Down);
    }

    private static void SceneButton(Transform root, string name, string scene)
    {
        GameObject button = Child(root, name);
        SwitchScene switchScene = button.AddComponent<SwitchScene>();
        // The lambda captures the scene name, so each button loads its own scene.
        button.AddComponent<Button>().onClick.AddListener(() => switchScene.LoadLevelWithLoadingScreen(scene));
    }

    private static GameObject Child(Transform parent, string name, bool isActive = true)
    {
        GameObject go = new GameObject(name);
        // Passing false for worldPositionStays keeps the child's local position, rotation and
        // scale, so a new child sits at its parent's origin.
        go.transform.SetParent(parent, false);
        // Even an active child does not wake while its scene root is inactive.
        go.SetActive(isActive);
        return go;
    }

    private static void Set(object target, string field, object value)
    {
        // Fields are named as strings, so a renamed field in a script has to be renamed here as
        // well.
        EngineHost.SetField(target, field, value);
    }
}
