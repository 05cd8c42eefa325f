/*
 * Builds the game scene's whole interface in code and connects each piece to the component that
 * drives it. A root canvas holds the start panel and the in-game GUI, plus five full-screen panels
 * that Panel creates hidden. Visibility changes come three ways: menu events sent by EventThrower
 * and caught by DelayedDisableOnEvent, button lambdas that call SetActive directly, and the panel
 * references handed to ContinueGameGUIManager. The helpers at the end build on each other. Txt
 * underlies the text builders, and Btn underlies LoadBtn and LeaderboardBtn, adding a localized
 * label whenever it is given a key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using SmartLocalization.Editor;

// The GUI of gameScene and the UI helpers the other scene files share.
public static partial class Scenes
{
    /// <summary>
    /// GameScene calls this as its last step, after it has created the camera, BalanceChecker and
    /// trackKeeper that the Driver.Find calls below look up.
    /// </summary>
    static void GameGui()
    {
        // skinShowOff reuses GameScene for its world; it has a GUI of its own.
        if (Application.loadedLevelName == LevelNames.skinShowOff.ToString()) return;
        // The canvas parents every panel and also carries the scene-wide managers:
        // ContinueGameGUIManager, BestscoreToastManager, PauseManager and DeathScreenshot.
        Transform c = Canvas("Canvas");
        // Buttons, sliders and toggles receive no pointer events unless the scene has an
        // EventSystem.
        EventSystemObject();

        // Panels, all hidden but the start panel; ContinueGameGUIManager switches them.
        GameObject start = UI("StartPanel", c);
        // The start panel and the in-game GUI are made with UI rather than Panel, so they get no
        // background Image and start active; the in-game GUI is hidden just below.
        GameObject ingame = UI("InGameGui", c);
        GameObject cont = Panel("ContinuePanel", c);
        GameObject best = Panel("NewBestPanel", c);
        GameObject recap = Panel("RecapPanel", c);
        GameObject settings = Panel("SettingsPanel", c);
        GameObject pause = Panel("PausePanel", c);
        ingame.SetActive(false);
        // The manager gets the in-game, recap, continue and new-best panels. The start, settings
        // and pause panels are driven here instead.
        ContinueGameGUIManager gui = c.gameObject.AddComponent<ContinueGameGUIManager>();
        Set(gui, "ingameGUI", ingame);
        Set(gui, "recapGUI", recap);
        Set(gui, "continueGUI", cont);
        Set(gui, "newBestScoreGUI", best);

        // Start panel: the start button throws menu/gameStart, which hides the panel.
        DisableOn(start, menuChannelEvents.gameStart);
        // The button is created with no action. Thrower then adds the broadcast, and the button
        // stays inactive until PrerequisiteChecker turns it on.
        Button startButton = Btn("StartButton", start.transform, "start", 0.4f, 0.05f, 0.6f, 0.2f, null);
        Thrower(startButton, menuChannelEvents.gameStart);
        startButton.gameObject.SetActive(false);
        start.AddComponent<PrerequisiteChecker>().toActivate = startButton.gameObject; // once the pool exists
        // The level number and the XP bar split the level display's span: the number covers x 0.3
        // to 0.35 and the bar covers 0.35 to 0.7.
        XPSliderLoader level = UI("LevelDisplay", start.transform, 0.3f, 0.85f, 0.7f, 0.95f).AddComponent<XPSliderLoader>();
        Set(level, "levelNumberHolder", Txt("LevelNumber", start.transform, "", 0.3f, 0.85f, 0.35f, 0.95f));
        Set(level, "XPbar", Sld("LevelBar", start.transform, 0.35f, 0.85f, 0.7f, 0.95f));
        LocTxt("BestLabel", start.transform, "best_score", 0.3f, 0.75f, 0.5f, 0.83f);
        BestText("StartBestScore", start.transform, 0.5f, 0.75f, 0.7f, 0.83f);
        // The hint text starts inactive, and delayedActivateObjectOnStart activates it after its
        // delay of 0.5.
        Text tip = Txt("HintText", start.transform, "", 0.2f, 0.25f, 0.8f, 0.35f);
        tip.gameObject.AddComponent<HintScreenManager>().toSet = tip;
        tip.gameObject.SetActive(false);
        delayedActivateObjectOnStart showTip = start.AddComponent<delayedActivateObjectOnStart>();
        showTip.toActivate = tip.gameObject;
        Set(showTip, "delay", 0.5f);
        LoadBtn("StoreButton", start.transform, "store", 0.02f, 0.05f, 0.17f, 0.15f, LevelNames.storeScene);
        LeaderboardBtn(start.transform);
        // The lambda captures the settings panel created above, so the panel must exist before
        // this button is wired.
        Btn("SettingsButton", start.transform, "settings", 0.83f, 0.17f, 0.98f, 0.27f, () => settings.SetActive(true));
        Button quitButton = Btn("QuitButton", start.transform, "quit", 0.83f, 0.05f, 0.98f, 0.15f, null);
        QuitDelayed quit = quitButton.gameObject.AddComponent<QuitDelayed>();
        Set(quit, "delay", 0.5f);
        // A click calls QuitDelayed.Quit, which holds the 0.5 delay set just above.
        quitButton.onClick.AddListener(quit.Quit);

        // A slideshow of tips; the second slide's button shows once the slide has faded in.
        GameObject slides = UI("Slides", start.transform, 0.75f, 0.35f, 0.98f, 0.7f);
        SequenceFader show = slides.AddComponent<SequenceFader>();
        show.listParent = slides;
        Set(show, "interval", 1f);
        // Two slides are made. Slide 0 gets a plain UICrossFader. Slide 1 gets
        // UICrossFaderWithButton, whose button field receives the store button made inside that
        // slide.
        for (int i = 0; i < 2; i++)
        {
            Image slide = UI("Slide" + i, slides.transform, 0.75f, 0.35f, 0.98f, 0.7f).AddComponent<Image>();
            // With raycastTarget off, the slide images do not swallow taps meant for the store
            // button.
            slide.raycastTarget = false;
            UICrossFader fader = i == 0 ? slide.gameObject.AddComponent<UICrossFader>() : slide.gameObject.AddComponent<UICrossFaderWithButton>();
            Set(fader, "toCrossFade", slide);
            fader.duration = 0.5f;
            if (i == 1) Set(fader, "button", LoadBtn("SlideStoreButton", slide.transform, "store", 0.8f, 0.37f, 0.93f, 0.45f, LevelNames.storeScene).gameObject);
        }

        // In-game GUI: score, lane stars, best-score toast, pause.
        Text score = Txt("ScoreText", ingame.transform, "0", 0.4f, 0.88f, 0.6f, 0.98f);
        // scoreGUIcopy writes into this text, which starts at "0".
        Set(ingame.AddComponent<scoreGUIcopy>(), "scoreText", score);
        Set(ingame.AddComponent<LaneMultiplierGUIManager>(), "MultiplierText", Txt("LaneStars", ingame.transform, "", 0.4f, 0.8f, 0.6f, 0.88f));
        // The toast starts inactive and carries a TimedDestroy of 2. BestscoreToastManager on the
        // canvas keeps the reference to it.
        GameObject toast = LocTxt("BestToast", ingame.transform, "best_toast", 0.3f, 0.65f, 0.7f, 0.75f).gameObject;
        toast.AddComponent<TimedDestroy>().delay = 2f;
        toast.SetActive(false);
        Set(c.gameObject.AddComponent<BestscoreToastManager>(), "ToastPopup", toast);
        PauseManager pm = c.gameObject.AddComponent<PauseManager>();
        // With a null key the pause button gets no label. A click calls pm.pause() first and then
        // shows the pause panel; resume reverses both steps.
        Btn("PauseButton", ingame.transform, null, 0.9f, 0.88f, 0.98f, 0.98f, () => { pm.pause(); pause.SetActive(true); });
        LocTxt("PausedText", pause.transform, "paused", 0.3f, 0.6f, 0.7f, 0.7f);
        Btn("ResumeButton", pause.transform, "resume", 0.4f, 0.4f, 0.6f, 0.5f, () => { pm.unpause(); pause.SetActive(false); });

        // Settings: volumes on the mixer through settingsManager.
        settingsManager sm = settings.AddComponent<settingsManager>();
        sm.standardFXVolume = 0.8f;
        sm.standardMusicVolume = 0.8f;
        LocTxt("EffectsLabel", settings.transform, "effects", 0.2f, 0.6f, 0.4f, 0.7f);
        LocTxt("MusicLabel", settings.transform, "music", 0.2f, 0.45f, 0.4f, 0.55f);
        Slider fx = Sld("EffectsSlider", settings.transform, 0.4f, 0.6f, 0.7f, 0.7f);
        Slider mu = Sld("MusicSlider", settings.transform, 0.4f, 0.45f, 0.7f, 0.55f);
        Toggle fxOn = Tgl("EffectsToggle", settings.transform, 0.75f, 0.6f, 0.8f, 0.7f);
        Toggle muOn = Tgl("MusicToggle", settings.transform, 0.75f, 0.45f, 0.8f, 0.55f);
        // The listeners carry value changes to settingsManager, and the Set calls below also give
        // it the controls themselves.
        fx.onValueChanged.AddListener(sm.updateFXVolume);
        mu.onValueChanged.AddListener(sm.updateMusicVolume);
        fxOn.onValueChanged.AddListener(sm.toggleFXVolume);
        muOn.onValueChanged.AddListener(sm.toggleMusicVolume);
        Set(sm, "effectsSlider", fx);
        Set(sm, "musicSlider", mu);
        Set(sm, "effectsToggle", fxOn);
        Set(sm, "musicToggle", muOn);
        Btn("SettingsCloseButton", settings.transform, "close", 0.4f, 0.2f, 0.6f, 0.3f, () => settings.SetActive(false));

        // Continue panel: the ad button and its timer; closeContinue hides the panel.
        DisableOn(cont, menuChannelEvents.closeContinue);
        adButtonManager ad = cont.AddComponent<adButtonManager>();
        LocTxt("ContinueText", cont.transform, "continue_question", 0.3f, 0.65f, 0.7f, 0.75f);
        // The ad button calls adButtonClicked. The timer settings below give it a watch time of 5
        // and a slider to show it on, and ContinueManager points it back to the GUI manager.
        Button adButton = Btn("AdButton", cont.transform, "watch_ad", 0.4f, 0.45f, 0.6f, 0.6f, ad.adButtonClicked);
        Set(ad, "playAdButton", adButton);
        Set(ad, "controlView", true);
        Set(ad, "useTimer", true);
        Set(ad, "watchTime", 5f);
        Set(ad, "timerSlider", Sld("AdTimerSlider", cont.transform, 0.3f, 0.35f, 0.7f, 0.4f));
        Set(ad, "ContinueManager", gui);
        // "No thanks" calls ShowEndGamePanel on the GUI manager, and Thrower also makes it
        // broadcast closeContinue, which hides this panel.
        Button skip = Btn("SkipContinueButton", cont.transform, "no_thanks", 0.4f, 0.15f, 0.6f, 0.25f, gui.ShowEndGamePanel);
        Thrower(skip, menuChannelEvents.closeContinue);

        // New best score panel, then on to the recap.
        LocTxt("NewBestText", best.transform, "new_best", 0.3f, 0.65f, 0.7f, 0.75f);
        BestText("BestScoreText", best.transform, 0.4f, 0.5f, 0.6f, 0.6f);
        // The new-best continue button moves straight to the recap without going through
        // ContinueGameGUIManager.
        Btn("NewBestContinueButton", best.transform, "continue", 0.4f, 0.15f, 0.6f, 0.25f, () => { best.SetActive(false); recap.SetActive(true); });

        // Recap: the XP bar animation, totals, the death screenshot.
        Transform r = recap.transform;
        RecapXpAnimationManager xp = recap.AddComponent<RecapXpAnimationManager>();
        Set(xp, "levelNumberHolder", Txt("RecapLevelNumber", r, "", 0.2f, 0.8f, 0.25f, 0.9f));
        Slider bar = Sld("RecapXPBar", r, 0.25f, 0.8f, 0.7f, 0.9f);
        Set(xp, "XPbar", bar);
        Set(xp, "XPBarAnimator", bar.gameObject.AddComponent<Animator>());
        Set(xp, "levelCoinAnimator", UI("LevelCoin", r, 0.15f, 0.8f, 0.2f, 0.9f).AddComponent<Animator>());
        Set(xp, "barAnimation", new timerCurve(1f, 0f, 0f, Curve(0, 0, 1, 1), false, "recap bar"));
        Set(xp, "ScoreToIncrease", Txt("RecapXP", r, "", 0.3f, 0.7f, 0.7f, 0.78f));
        Set(xp, "XPToNextLevel", Txt("RecapNextLevelXP", r, "", 0.75f, 0.8f, 0.85f, 0.9f));
        GameObject nextSkin = UI("RecapNextSkin", r, 0.85f, 0.8f, 0.95f, 0.9f);
        Set(xp, "NextLevelSkin", nextSkin.AddComponent<Image>());
        GameObject mark = LocTxt("NewSkinMark", r, "new_skin", 0.75f, 0.7f, 0.95f, 0.78f).gameObject;
        mark.SetActive(false);
        Set(xp, "NewSkinMark", mark);
        Set(xp, "XPprefix", "XP ");
        Set(xp, "noLevelupLoad", LevelNames.gameScene);
        Set(xp, "yesLevelupLoad", LevelNames.skinShowOff);
        // The recap continue button hands over to RecapXpAnimationManager. Its fields name
        // gameScene as the scene to load without a level-up and skinShowOff as the scene to load
        // with one.
        Btn("RecapContinueButton", r, "continue", 0.4f, 0.05f, 0.6f, 0.15f, xp.OnContinueButtonClicked);
        LoadBtn("RecapStoreButton", r, "store", 0.02f, 0.05f, 0.17f, 0.15f, LevelNames.storeScene);
        Txt("TotalXP", r, "", 0.3f, 0.62f, 0.7f, 0.7f).gameObject.AddComponent<TotalXpShower>();
        LocTxt("RecapBestLabel", r, "best_score", 0.3f, 0.55f, 0.55f, 0.62f);
        BestText("RecapBestScore", r, 0.55f, 0.55f, 0.7f, 0.62f);
        totalscriptGUIgame totals = recap.AddComponent<totalscriptGUIgame>();
        // The array alternates pairs: a totalscriptGUIgame field name, then the key that names the
        // label and value objects and localizes the label.
        string[] stats = { "totalDistanceText", "distance", "deathsText", "deaths", "warpsText", "warps", "killsText", "kills", "maxLanesAtOnceText", "max_lanes", "maxPassAtOnceText", "max_pass" };
        for (int i = 0; i < stats.Length; i += 2)
        {
            // The loop steps by two, so the rows sit at y 0.45, 0.40, down to 0.20 for i = 10.
            // Each row is 0.05 tall, so the six rows touch.
            float y = 0.45f - 0.05f * i / 2;
            LocalizedLabel(stats[i + 1] + "Label", r, stats[i + 1], 0.3f, y, 0.5f, y + 0.05f);
            Set(totals, stats[i], Txt(stats[i + 1] + "Value", r, "", 0.5f, y, 0.6f, y + 0.05f));
        }
        // The totals read from the trackKeeper object that GameScene creates before calling
        // GameGui.
        Set(totals, "source", Driver.Find<trackKeeper>());
        GameObject shot = UI("DeathScreenshotImage", r, 0.7f, 0.2f, 0.95f, 0.5f);
        Image shotImage = shot.AddComponent<Image>();
        Set(shot.AddComponent<UIScreenShot>(), "previewShower", shotImage);
        // One Image is shared. UIScreenShot gets it as previewShower, and DeathScreenshot gets it
        // as screenshotHolder, reacting to the in-game eliminateLane event.
        DeathScreenshot death = c.gameObject.AddComponent<DeathScreenshot>();
        Set(death, "reactTo", new EventPicker { channel = eventChannels.inGame, inGame = inGameChannelEvents.eliminateLane });
        Set(death, "screenshotHolder", shotImage);
        Set(death, "size", new Vector2(0.3f, 0.3f));
        Set(death, "cam", Driver.Find<Camera>());

        // The developer's debug tools, hidden: a button that jumps while held, a toggle for immunity.
        GameObject debug = UI("DebugPanel", c, 0.83f, 0.3f, 0.98f, 0.5f);
        Button debugJumpButton = Btn("DebugJumpButton", debug.transform, null, 0.83f, 0.3f, 0.98f, 0.38f, null);
        debugJumpButton.gameObject.AddComponent<CanvasRenderer>();
        debugJumpButton.gameObject.AddComponent<HoldButton>();
        debugJumpButton.gameObject.AddComponent<debugJump>();
        Toggle immunity = Tgl("DebugImmunityToggle", debug.transform, 0.83f, 0.4f, 0.98f, 0.48f);
        immunity.isOn = false;
        // The toggle drives setDebugImmunity on the scene's BalanceChecker. Deactivating the panel
        // afterwards keeps both debug controls out of sight.
        immunity.onValueChanged.AddListener(Driver.Find<BalanceChecker>().setDebugImmunity);
        debug.SetActive(false);
    }

    // ---- UI helpers shared by the scene files ----

    static Transform Canvas(string name)
    {
        // With a null parent the canvas is a root object.
        GameObject go = UI(name, null);
        go.AddComponent<Canvas>();
        return go.transform;
    }

    static void EventSystemObject()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>A full-screen panel with a background that catches taps, hidden.</summary>
    static GameObject Panel(string name, Transform parent)
    {
        // The Image is what lets the panel catch taps. The panel is deactivated before the caller
        // adds children.
        GameObject go = UI(name, parent);
        go.AddComponent<Image>();
        go.SetActive(false);
        return go;
    }

    static Text Txt(string name, Transform parent, string text, float x0, float y0, float x1, float y1)
    {
        Text t = UI(name, parent, x0, y0, x1, y1).AddComponent<Text>();
        t.text = text;
        // Labels never take clicks, so a button's own Image stays the click target under its
        // label.
        t.raycastTarget = false;
        return t;
    }

    /// <summary>A text filled from the language file by UITextLocalization.</summary>
    static Text LocTxt(string name, Transform parent, string key, float x0, float y0, float x1, float y1)
    {
        // The text starts empty; UITextLocalization fills it from the key.
        Text t = Txt(name, parent, "", x0, y0, x1, y1);
        t.gameObject.AddComponent<UITextLocalization>().key = key;
        return t;
    }

    /// <summary>A text filled from the language file by LocalizedText.</summary>
    static Text LocalizedLabel(string name, Transform parent, string key, float x0, float y0, float x1, float y1)
    {
        // This is like LocTxt but goes through LocalizedText, which the recap statistics labels
        // use.
        Text t = Txt(name, parent, "", x0, y0, x1, y1);
        t.gameObject.AddComponent<LocalizedText>().localizedKey = key;
        return t;
    }

    static Button Btn(string name, Transform parent, string key, float x0, float y0, float x1, float y1, UnityAction onClick)
    {
        GameObject go = UI(name, parent, x0, y0, x1, y1);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        // With a null key there is no label. The label gets the button's four numbers and becomes
        // its child.
        if (key != null) LocTxt(name + "Label", go.transform, key, x0, y0, x1, y1);
        // With a null action no listener is added, so LoadBtn, Thrower and the other callers can
        // attach their own.
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    static Slider Sld(string name, Transform parent, float x0, float y0, float x1, float y1)
    {
        Slider s = UI(name, parent, x0, y0, x1, y1).AddComponent<Slider>();
        // Volumes, XP bars and the ad timer all use this 0 to 1 range.
        s.minValue = 0f;
        s.maxValue = 1f;
        return s;
    }

    static Toggle Tgl(string name, Transform parent, float x0, float y0, float x1, float y1)
    {
        return UI(name, parent, x0, y0, x1, y1).AddComponent<Toggle>();
    }

    static EventPicker Pick(menuChannelEvents e)
    {
        // Thrower and DisableOn both build their picker here, so a thrown event and its listener
        // name the same menu event.
        return new EventPicker { channel = eventChannels.menu, menu = e };
    }

    /// <summary>An EventThrower for the event, wired to the button's onClick.</summary>
    static void Thrower(Button b, menuChannelEvents e)
    {
        EventThrower t = b.gameObject.AddComponent<EventThrower>();
        Set(t, "pickEvent", Pick(e));
        // The broadcast is one more onClick listener, so it runs alongside any action Btn already
        // added.
        b.onClick.AddListener(t.doBroadcast);
    }

    /// <summary>Hides the object when the menu event is thrown.</summary>
    static void DisableOn(GameObject go, menuChannelEvents e)
    {
        Set(go.AddComponent<DelayedDisableOnEvent>(), "pickEvent", Pick(e));
    }

    /// <summary>A button whose loadLevelByName loads the level.</summary>
    static Button LoadBtn(string name, Transform parent, string key, float x0, float y0, float x1, float y1, LevelNames level)
    {
        // The button is built without an action, and the scene load is then attached as its click
        // listener.
        Button b = Btn(name, parent, key, x0, y0, x1, y1, null);
        loadLevelByName l = b.gameObject.AddComponent<loadLevelByName>();
        Set(l, "level", level);
        b.onClick.AddListener(l.load);
        return b;
    }

    /// <summary>"LeaderboardButton": opens the leaderboard through LeaderboardButton.</summary>
    static Button LeaderboardBtn(Transform parent)
    {
        // Fixed place in the left column, above the store button at y 0.05 to 0.15.
        Button b = Btn("LeaderboardButton", parent, "leaderboard", 0.02f, 0.17f, 0.17f, 0.27f, null);
        b.onClick.AddListener(b.gameObject.AddComponent<LeaderboardButton>().OnClick);
        return b;
    }

    /// <summary>A text that LoadBestScore fills with the best score.</summary>
    static void BestText(string name, Transform parent, float x0, float y0, float x1, float y1)
    {
        // LoadBestScore gets the text to write into.
        Text t = Txt(name, parent, "", x0, y0, x1, y1);
        t.gameObject.AddComponent<LoadBestScore>().toSet = t;
    }
}
