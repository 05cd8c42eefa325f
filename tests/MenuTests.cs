/*
 * Drives the game's menus, recap, skin show-off, store, settings, language and preloader scenes
 * end to end and checks what the player would see and hear. Small static helpers at the top set up
 * saved data, boot into a scene, send touches or keys and read UI values. Each test then presses
 * buttons through Game and advances frames or seconds through Driver before asserting. Most tests
 * end by checking that Driver.Errors is empty, so any logged error during the flow fails the test.
 */
using System.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Looks up a scene object by name through Driver.Find and returns its component of type T;
    /// Txt, Active and the tests build on this.
    /// </summary>
    static T Get<T>(string name) where T : Component { return Driver.Find(name).GetComponent<T>(); }
    static string Txt(string name) { return Get<Text>(name).text; }
    /// <summary>
    /// Reads a key from the loaded language file, so text assertions can compare against the file
    /// rather than fixed strings.
    /// </summary>
    static string Lang(string key) { return LanguageManager.Instance.GetTextValue(key); }
    static bool Active(string name) { return Driver.Find(name).activeSelf; }
    /// <summary>
    /// Uses the legacy Application.loadedLevelName, which gives the name of the last loaded scene.
    /// </summary>
    static string Scene() { return Application.loadedLevelName; }

    /// <summary>
    /// Resets through Game.Fresh, then writes a ScoreData with the given total XP and best score;
    /// this is the saved state the tests read back as the XP before the run.
    /// </summary>
    static void Saved(int xp, int best)
    {
        Game.Fresh();
        ExtendPermanent.save(Permanent.ScoreData, new ScoreData { totalXP = xp, bestScore = best });
    }

    // A run from the saved XP without jumps; warps add their score; "no thanks" to the ad opens the recap.
    static void RunToRecap(int xp, int warps = 0)
    {
        // The best score is fixed at 1000, which is why the recap test later expects "1000" as the
        // best score.
        Saved(xp, 1000);
        Game.StartRun(true);
        // Each loop broadcasts one warp score event with a null sender; with the default of zero
        // warps no event is sent.
        for (int i = 0; i < warps; i++)
            eventHandlerManager.Broadcast(null, eventChannels.inGame, inGameChannelEvents.playerScoreIncrease, new scoreEventArg { scoreType = scoreKeeper.scoreIncreaseType.warp });
        // Fails the test if the continue panel does not appear within the limit passed to
        // RunUntil.
        Assert.True(Driver.RunUntil(() => Active("ContinuePanel"), 60));
        Game.Press("SkipContinueButton");
        Assert.True(Active("RecapPanel"));
    }

    static void ToStore(int xp)
    {
        // Saves a best score of zero and the given XP, so the store's lock state depends only on
        // xp.
        Saved(xp, 0);
        Game.Boot(true);
        Game.Press("StoreButton");
        // Steps once after the press so the store scene has run a frame before the caller asserts.
        Driver.Step();
    }

    /// <summary>
    /// Sends a single-finger drag starting at x 1200: one Began, ten Moved touches in equal steps,
    /// then Ended at 1200 + dx, stepping a frame after each. For dx = -250 each step moves 25
    /// pixels and the finger ends at x 950.
    /// </summary>
    static void Swipe(float y, float dx)
    {
        Driver.Touch(0, new Vector2(1200, y), TouchPhase.Began);
        Driver.Step();
        for (int i = 1; i <= 10; i++)
        {
            Driver.Touch(0, new Vector2(1200 + dx * i / 10, y), TouchPhase.Moved);
            Driver.Step();
        }
        Driver.Touch(0, new Vector2(1200 + dx, y), TouchPhase.Ended);
        Driver.Step();
    }

    static float Mixer(AudioParams p)
    {
        float v;
        // Reads the mixer's exposed parameter whose name is the enum value's text.
        Scenes.Get<AudioMixer>(AudioMixerWrapper.instance, "mixer").GetFloat(p.ToString(), out v);
        return v;
    }

    static void Preload()
    {
        Game.Fresh();
        // Loads the PreLoader scene as the first scene after a reset, then steps one frame.
        Driver.LoadFirst(LevelNames.PreLoader.ToString());
        Driver.Step();
    }

    static void Back()
    {
        Driver.Key(KeyCode.Escape);
        Driver.Step();
    }

    /// <summary>
    /// Reads the skin recorded as last equipped in the saved skin selection, to check that
    /// equipping also persists.
    /// </summary>
    static skinId SavedSkin() { return ExtendPermanent.load<skinPermanentData>(Permanent.skinSelection).lastEquipped; }

    [Fact] // the recap fills the bar from the XP before the run to after it, levels up once, shows totals, continues to skinShowOff
    public void RecapAnimatesTheXpBarAndQueuesTheSkinUnlocked()
    {
        // With 99 saved XP the bar before the run is expected at 0.99, just short of a level-up.
        RunToRecap(99);
        Assert.Equal(0.99f, Get<Slider>("LevelBar").value, 4);
        // Taken right after the recap opens, before the recap animation runs. The test expects
        // level 2 to start at 100 XP and span 150: with a run score of 60 the total is 159 and the
        // recap bar reads (159 - 100) / 150 ≈ 0.393.
        int xp = 99 + scoreKeeper.instance.Score;
        Driver.RunSeconds(6);
        Assert.Equal(xp, ExtendPermanent.load<ScoreData>(Permanent.ScoreData).totalXP);
        Assert.Equal("2", Txt("RecapLevelNumber"));
        Assert.Equal((xp - 100) / 150f, Get<Slider>("RecapXPBar").value, 4);
        Assert.True(Active("NewSkinMark") && Get<Animator>("LevelCoin").WasTriggered("levelUp") && Get<Animator>("RecapXPBar").WasTriggered("levelUp"));
        Assert.Equal("XP " + xp, Txt("RecapXP"));
        Assert.Equal("Your XP: " + xp, Txt("TotalXP"));
        Assert.Equal("1000", Txt("RecapBestScore"));
        Assert.Equal("1", Txt("deathsValue"));
        Assert.Equal("Distance", Txt("distanceLabel"));
        // Exactly one skin is expected in the show-off queue, the one for the single level
        // crossed.
        Assert.Equal(new[] { skinId.level2 }, skinDataHolder.unlockedSkinsToShowoff);
        AudioSource[] speakers = MusicManager.instance.GetComponents<AudioSource>();
        // Speakers are picked by index on the music manager: the XP-over sound must be playing at
        // full volume and the cumulative sound silent and stopped.
        Assert.True(speakers[6].clip.name == "expOverSound" && speakers[6].isPlaying && speakers[6].volume == 1f);
        Assert.True(speakers[4].clip.name == "cumulativeSound" && !speakers[4].isPlaying && speakers[4].volume == 0f);
        Game.Press("RecapContinueButton");
        Assert.Equal("skinShowOff", Scene());
        Assert.Empty(Driver.Errors);
    }

    [Fact] // levels crossed in one run each queue their skin, shown off in turn, then the store
    public void LevelsCrossedInOneRunEachQueueTheirSkinShownOffInTurn()
    {
        // Sixteen warps make the run score large enough to cross two levels; the test expects
        // level 3 to start at 250 XP and span 250.
        RunToRecap(99, 16);
        int xp = 99 + scoreKeeper.instance.Score;
        Driver.RunSeconds(10);
        Assert.Equal(new[] { skinId.level2, skinId.level3 }, skinDataHolder.unlockedSkinsToShowoff);
        Assert.Equal("3", Txt("RecapLevelNumber"));
        Assert.Equal((xp - 250) / 250f, Get<Slider>("RecapXPBar").value, 4);
        Game.Press("RecapContinueButton");
        foreach (skinId id in new[] { skinId.level2, skinId.level3 })
        {
            Assert.Equal("skinShowOff", Scene());
            Assert.Equal(id, skinDataHolder.Equipped.id);
            // Only the last queued skin's continue button shows the to-store sprite; earlier ones
            // show the to-next-skin sprite.
            Assert.Equal(id == skinId.level2 ? "toNextSkin" : "toStore", Get<Image>("ShowOffContinueButton").sprite.name);
            Game.Press("ShowOffContinueButton");
        }
        Assert.Equal("storeScene", Scene());
        Assert.Empty(Driver.Errors);
    }

    [Fact] // at the last level both bars are full, no next level shows, continue goes back to the game
    public void AtTheLastLevelTheBarIsFullAndContinueGoesBackToTheGame()
    {
        // With 3000 XP the player is already at level 8, the last, so nothing can be unlocked and
        // continue returns to gameScene instead of skinShowOff.
        RunToRecap(3000);
        Assert.True(Txt("LevelNumber") == "8" && Get<Slider>("LevelBar").value == 1f);
        Driver.RunSeconds(3);
        Assert.Equal("8", Txt("RecapLevelNumber"));
        Assert.Equal(1f, Get<Slider>("RecapXPBar").value);
        Assert.False(Active("RecapNextLevelXP") || Active("RecapNextSkin") || Active("NewSkinMark"));
        Assert.Empty(skinDataHolder.unlockedSkinsToShowoff);
        Game.Press("RecapContinueButton");
        Assert.Equal("gameScene", Scene());
        Assert.Empty(Driver.Errors);
    }

    [Fact] // skinShowOff equips and describes the unlocked skin, zooms, attacks, poses, stops; the back key does nothing there
    public void ShowOffEquipsTheUnlockedSkinAndPosesIt()
    {
        RunToRecap(99);
        // Continues after only half a second of recap; the queued skin must still be equipped and
        // saved.
        Driver.RunSeconds(0.5f);
        Game.Press("RecapContinueButton");
        Assert.Equal(skinId.level2, skinDataHolder.Equipped.id);
        Assert.Equal(skinId.level2, SavedSkin());
        Assert.Equal("icon_level2", Get<Image>("SkinIcon").sprite.name);
        Assert.Equal("Earns 5% more XP.", Txt("SkinDescription"));
        // Pressing back here must leave the scene unchanged; the later scene check confirms it.
        Back();
        // The show-off manager's first child is treated as the lane that holds the moving
        // obstacles, player audio and trail.
        Transform lane = Driver.Find<ShowOffManager>().transform.GetChild(0);
        Driver.RunSeconds(1);
        // Speed is sampled after one second (still moving) and again after four (stopped), so the
        // lane must both start and stop.
        Assert.True(lane.GetComponentInChildren<ObstacleMover>().currentSpeed > 0f);
        Driver.RunSeconds(3);
        Assert.Equal("skinShowOff", Scene());
        Assert.Equal(0f, lane.GetComponentInChildren<ObstacleMover>().currentSpeed, 3);
        Assert.Equal(8f, Driver.Find<Camera>().orthographicSize, 3);
        Animator model = Get<Animator>("Model_level2 (Clone)");
        Assert.True(model.WasTriggered("attacking") && model.WasTriggered("showOffOver"));
        Assert.StartsWith("playerAttack", lane.GetComponentInChildren<PlayerAudioManager>().GetComponent<AudioSource>().clip.name);
        Assert.True(Get<Animator>("LowPanel").WasTriggered("ActivateAnimation"));
        Assert.False(Active("InlaneGuiElems") || lane.GetComponentsInChildren<ParticleSystem>().First(p => p.name == "trail").enableEmission);
        Game.Press("ShowOffContinueButton");
        Assert.Equal("storeScene", Scene());
        Assert.Empty(Driver.Errors);
    }

    [Fact] // a swipe magnetizes the carousel to the next skin, which is equipped, saved, described and shown as a model
    public void SwipingTheCarouselEquipsTheCentredSkin()
    {
        ToStore(300);
        // Checks every threshold against the 300 saved XP. The comparison is strict, so a
        // threshold of exactly 300 counts as unlocked. Locked skins are black, have a second child
        // and show their threshold; unlocked ones are white with one child and empty text.
        foreach (skinTrasholdCouple c in skinDataHolder.instance.unlockDict.levelTrasholdList)
        {
            Image img = Get<Image>("Skin_" + c.id);
            bool locked = c.trashold > 300;
            Text threshold = img.transform.GetChild(0).GetComponent<Text>();
            Assert.Equal(locked, threshold.gameObject.activeSelf);
            Assert.Equal(locked ? c.trashold.ToString() : "", threshold.text);
            Assert.Equal(locked ? 2 : 1, img.transform.childCount);
            Assert.True(img.color == (locked ? Color.black : Color.white));
        }
        Assert.Equal("Model_level1 (Clone)", Driver.Find("ModelHolder").transform.GetChild(0).name);
        // A swipe of -250 on the carousel row is expected to settle on the next skin after one
        // second of magnetizing.
        Swipe(200, -250);
        Driver.RunSeconds(1);
        // A precision of 0 compares the rounded position with zero, i.e. the skin must sit at the
        // centre.
        Assert.Equal(0f, Get<Image>("Skin_level2").rectTransform.localPosition.x, 0);
        Assert.Equal(skinId.level2, skinDataHolder.Equipped.id);
        Assert.Equal(skinId.level2, SavedSkin());
        Assert.Equal("Earns 5% more XP.", Txt("EquippedDescription"));
        Assert.Equal("Model_level2 (Clone)", Driver.Find("ModelHolder").transform.GetChild(0).name);
        Assert.Equal("Your XP: 300", Txt("StoreTotalXP"));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // a locked skin in the centre is described but never equipped; the equipped one stays
    public void ALockedSkinIsDescribedButNeverEquipped()
    {
        ToStore(300);
        // A longer swipe of -860 lands on level4, which is still locked with 300 XP.
        Swipe(200, -860);
        Driver.RunSeconds(1);
        Assert.Equal(0f, Get<Image>("Skin_level4").rectTransform.localPosition.x, 0);
        Assert.Equal(Lang("level4_description"), Txt("SkinDescription"));
        Assert.Equal(skinId.level1, skinDataHolder.Equipped.id);
        Assert.Equal(skinId.level1, SavedSkin());
        Assert.Equal(Lang("level1_description"), Txt("EquippedDescription"));
        Assert.Equal("Model_level1 (Clone)", Driver.Find("ModelHolder").transform.GetChild(0).name);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // the show case sits for the screen's shape on one pedestal; swipes above the carousel turn it with inertia
    public void TheShowCaseFitsTheScreenAndTurnsWithSwipes()
    {
        Game.Boot();
        Game.Press("StoreButton");
        Driver.Step();
        // Each screen shape gets its own expected depth for the show case; the depth is checked
        // again after the screen is switched to 1440 × 1080.
        Assert.Equal(5.91f, Driver.Find("ShowCase").transform.position.z, 2);
        Game.Press("BackToGameButton");
        Driver.SetScreen(1440, 1080);
        Game.Press("StoreButton");
        Driver.Step();
        Assert.Equal(4.13f, Driver.Find("ShowCase").transform.position.z, 2);
        // Assert.Single with Active as the predicate requires exactly one of the three pedestals
        // to be active.
        Assert.Single(new[] { "Pedana1", "Pedana2", "Pedana3" }, Active);
        Transform pedestal = Driver.Find("Pedane").transform, model = Driver.Find("ModelHolder").transform;
        float spin = model.localRotation.eulerAngles.y;
        Driver.RunSeconds(1);
        // The model is expected to turn 30 degrees per second on its own; the comparison wraps at
        // 360.
        Assert.Equal((spin + 30f) % 360f, model.localRotation.eulerAngles.y, 1);
        spin = model.localRotation.eulerAngles.y;
        // The swipe is at y 700, above the carousel at y 200, so it turns the show case and not
        // the carousel.
        Swipe(700, 100);
        Assert.Equal((spin + 311f) % 360f, model.localRotation.eulerAngles.y, 1);
        float turned = pedestal.localRotation.eulerAngles.y;
        Assert.True(turned >= 50f);
        Driver.RunSeconds(1);
        float coasted = pedestal.localRotation.eulerAngles.y;
        Driver.RunSeconds(1);
        // The pedestal must keep turning by more than 10 degrees in the second after the swipe,
        // then stay still in the second after that.
        Assert.True(coasted > turned + 10f && coasted == pedestal.localRotation.eulerAngles.y);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // volumes set in the settings go to the mixer, are saved when the quit button closes the game and come back at the next start
    public void VolumesAreSavedOnQuitAndRestoredAtStart()
    {
        Game.Boot();
        Game.Press("SettingsButton");
        Driver.Slide(Get<Slider>("MusicSlider"), 0.3f);
        Driver.Toggle(Get<Toggle>("EffectsToggle"), false);
        Assert.Equal(-50f, Mixer(AudioParams.musicVolume), 3);
        Assert.Equal(-80f, Mixer(AudioParams.FXVolume), 3);
        Game.Press("SettingsCloseButton");
        Game.Press("QuitButton");
        // Quitting is not immediate: no quit right after the press, but one within a second, and
        // by then the volume must be saved.
        Assert.False(Driver.QuitRequested);
        Assert.True(Driver.RunUntil(() => Driver.QuitRequested, 1));
        Assert.Equal(0.3f, ExtendPermanent.load<soundOptions>(Permanent.soundOptions).musicVolume);
        Assert.Empty(Driver.Errors);
        // The second boot must push the saved volumes back into the mixer before the settings
        // panel is opened.
        Game.Boot(true);
        Assert.Equal(-50f, Mixer(AudioParams.musicVolume), 3);
        Assert.Equal(-80f, Mixer(AudioParams.FXVolume), 3);
        Game.Press("SettingsButton");
        Assert.True(Get<Slider>("MusicSlider").value == 0.3f && Get<Toggle>("MusicToggle").isOn);
        // Turning the effects toggle off also brings its slider to zero.
        Assert.True(Get<Slider>("EffectsSlider").value == 0f && !Get<Toggle>("EffectsToggle").isOn);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // without a saved file the defaults play; loading then menu music; reopening the settings keeps the volume set
    public void DefaultsAtAFirstStartAndReopeningSettingsKeepsTheVolume()
    {
        Preload();
        AudioSource music = MusicManager.instance.GetComponent<AudioSource>();
        Assert.True(music.clip.name == "LoadingScreenClip" && music.isPlaying);
        Assert.True(Driver.RunUntil(() => Scene() == "gameScene", 5));
        Assert.True(music.clip.name == "menuMusic" && music.isPlaying && music.loop);
        // Without a saved file both mixer volumes read 0 and the music slider starts at 0.8.
        Assert.Equal(0f, Mixer(AudioParams.musicVolume), 3);
        Assert.Equal(0f, Mixer(AudioParams.FXVolume), 3);
        Game.Press("SettingsButton");
        Slider slider = Get<Slider>("MusicSlider");
        Assert.Equal(0.8f, slider.value, 4);
        // Sets 0, then 0.5, closing and reopening the settings each time; reopening must keep the
        // last value instead of restoring an earlier one.
        foreach (float v in new[] { 0f, 0.5f })
        {
            Driver.Slide(slider, v);
            Game.Press("SettingsCloseButton");
            Game.Press("SettingsButton");
        }
        Assert.Equal(0.5f, slider.value);
        Assert.Equal(-30f, Mixer(AudioParams.musicVolume), 3);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // labels, a random tip, the XP prefix and the equipped skin's description come from the language file
    public void TextsComeFromTheLanguageFile()
    {
        Game.Boot();
        Assert.Equal("Start", Txt("StartButtonLabel"));
        Assert.Equal("Best score", Txt("BestLabel"));
        Assert.True(Active("HintText"));
        // The hint must match one of tips0 to tips3; keys missing from the file give null and are
        // dropped before the check.
        Assert.Contains(Txt("HintText"), Enumerable.Range(0, 4).Select(i => Lang("tips" + i)).Where(t => t != null));
        Game.Press("StoreButton");
        Driver.Step();
        Assert.Equal("Your XP: 0", Txt("StoreTotalXP"));
        // With a fresh save the equipped skin is level1, so its description is the one shown.
        Assert.Equal("The runner.\nNothing special, just fast feet.", Txt("EquippedDescription"));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // a language change refills the labels; a key missing from the file leaves its label empty
    public void TextsFollowALanguageChangeAndAMissingKeyShowsNothing()
    {
        Game.Boot();
        Text label = Get<Text>("StartButtonLabel");
        // The label is cleared first, so its refill proves the language change rewrote it.
        label.text = "";
        Get<UITextLocalization>("SettingsButtonLabel").key = "no_such_key";
        // Raises the language change directly with the manager itself, with no actual change of
        // file.
        LanguageManager.Instance.OnChangeLanguage(LanguageManager.Instance);
        Assert.Equal("Start", label.text);
        // IsNullOrEmpty accepts both null and empty text for the missing key.
        Assert.True(string.IsNullOrEmpty(Txt("SettingsButtonLabel")));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // buttons and the back key go game -> store -> leaderboard and back; the back key quits from the game
    public void ButtonsAndTheBackKeyMoveBetweenScenes()
    {
        Game.Boot();
        Game.Press("StoreButton");
        Assert.Equal("storeScene", Scene());
        Back();
        Assert.Equal("gameScene", Scene());
        Game.Press("StoreButton");
        // The leaderboard is reached from the store, so the back key walks leaderboard, store,
        // game, then quits.
        Game.Press("LeaderboardSceneButton");
        Assert.Equal("leaderboardScene", Scene());
        Back();
        Assert.Equal("storeScene", Scene());
        Back();
        Assert.Equal("gameScene", Scene());
        Back();
        Assert.True(Driver.QuitRequested);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // in PreLoader the intro movie plays under a unique name; it and the loader each go on to the game after a second; the back key does nothing
    public void TheIntroMovieAndTheLoaderEachGoOnToTheGame()
    {
        // Runs twice, once with the loader deactivated and once with the intro deactivated, so
        // each one alone must still reach the game.
        foreach (bool stopLoader in new[] { true, false })
        {
            Preload();
            GameObject intro = Driver.Find<PlayIntroVideo>().gameObject;
            // The intro object's name must end with its own instance ID.
            Assert.Equal("IntroVideo" + intro.GetInstanceID(), intro.name);
            Assert.Contains(Driver.Logs, l => l.Contains("intro.mp4"));
            (stopLoader ? Driver.Find("Loader") : intro).SetActive(false);
            // Back is pressed in PreLoader and must not quit; the scene must still be PreLoader at
            // 0.9 seconds and gameScene by 1.1 seconds.
            Back();
            Driver.RunSeconds(0.9f);
            Assert.True(Scene() == "PreLoader" && !Driver.QuitRequested);
            Driver.RunSeconds(0.2f);
            Assert.Equal("gameScene", Scene());
            Assert.Empty(Driver.Errors);
        }
    }

    [Fact] // kept managers, the delayed tip, the start button's event hiding the start panel, pause and resume, timed destroy
    public void TheSceneHelpersDoWhatTheirNamesSay()
    {
        Preload();
        // Found while still in PreLoader; after gameScene loads the same reference must still be
        // alive while the loader is gone.
        GameObject keeper = Driver.Find("ScoreKeeper");
        Assert.True(Driver.RunUntil(() => Scene() == "gameScene", 2));
        Assert.True(keeper != null && Driver.Find("Loader") == null);
        // The hint starts hidden and must appear within 0.6 seconds.
        Assert.True(Active("StartButton") && !Active("HintText"));
        Driver.RunSeconds(0.6f);
        Assert.True(Active("HintText"));
        Game.Press("StartButton");
        Driver.Step();
        Assert.True(!Active("StartPanel") && Active("InGameGui"));
        Game.Press("PauseButton");
        float t = Time.time;
        Driver.RunSeconds(1);
        // While paused, timeScale is zero and scaled Time.time does not move even though a second
        // of frames runs.
        Assert.True(Time.timeScale == 0f && Time.time == t && Active("PausePanel"));
        Game.Press("ResumeButton");
        // Resuming restores both the time scale and the fixed step of 0.02 seconds.
        Assert.True(Time.timeScale == 1f && Time.fixedDeltaTime == 0.02f && !Active("PausePanel"));
        Assert.True(Driver.RunUntil(() => Driver.Find("AttackFx (Clone)") != null, 30));
        GameObject fx = Driver.Find("AttackFx (Clone)");
        t = Time.time;
        Assert.True(Driver.RunUntil(() => fx == null, 5));
        // The attack effect must be destroyed between 0.98 and 1.05 seconds after it is found.
        Assert.InRange(Time.time - t, 0.98f, 1.05f);
        Assert.NotNull(Get<Image>("DeathScreenshotImage").sprite);
        Assert.Empty(Driver.Errors);
    }
}
