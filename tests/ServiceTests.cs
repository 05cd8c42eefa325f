/*
 * Checks the services and effects around the run: PlayFab sign-in and statistics, the Social
 * leaderboard, Facebook, DeltaDNA and AppsFlyer start-up, analytics events, splash, menu and run
 * effects, debug tools, the randomizer, and in-scene test runners. Boot resets the game, lets the
 * caller change stubbed backend data, loads the preloader and waits for gameScene. Other tests use
 * Game.Boot or Game.StartRun instead. Logged, Alpha and Sent read the driver's captured logs, a UI
 * graphic's alpha and the recorded analytics events. Several tests read or set non-public members
 * through Scenes.Get and Scenes.Set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeltaDNA;
using Facebook.Unity;
using PlayFab;
using PlayFab.UUnit;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    /// <summary>
    /// The two UUnit cases behind the runner summary "2 tests run, 1 passed, 1 failed"; the failing
    /// one's "boom" message appears in that summary.
    /// </summary>
    class PassingCase : UUnitTestCase { [UUnitTest] void Passes() { } }
    class FailingCase : UUnitTestCase { [UUnitTest] void Fails() { throw new Exception("boom"); } }
    /// <summary>
    /// Waits for the end of the frame and then checks for 1 lane and a score of 5. At boot the
    /// score is 0, so the second check logs a failure, which TestManagerProcedure expects.
    /// </summary>
    class LaneCheck : TestManager
    {
        protected override IEnumerator Dotest()
        {
            yield return new WaitForEndOfFrame();
            testValues("lanes", 1, AlleyDataHolder.currentLanes);
            testValues("score", 5, scoreKeeper.instance.Score);
        }
    }

    /// <summary>
    /// knobs runs after the reset and before the preloader loads, so stubbed title data is in place
    /// at sign-in. The method waits up to 20 s for gameScene, then 1 s more.
    /// </summary>
    static void Boot(Action knobs)
    {
        Game.Fresh();
        knobs();
        Driver.LoadFirst(LevelNames.PreLoader.ToString());
        Assert.True(Driver.RunUntil(() => Application.loadedLevelName == LevelNames.gameScene.ToString(), 20f));
        Driver.RunSeconds(1f);
    }

    static bool Logged(string s) { return Driver.Logs.Exists(l => l.Contains(s)); }
    static float Alpha(string name) { return Driver.Find(name).GetComponent<Graphic>().canvasRenderer.GetAlpha(); }
    /// <summary>
    /// Single also asserts that the event was sent exactly once.
    /// </summary>
    static Analytics.SentEvent Sent(string name) { return Analytics.Sent.Single(e => e.name == name); }
    static GameObject FirstLane { get { return AlleyDataHolder.instance.baseRowObject; } }
    /// <summary>
    /// Waits up to 60 s; with no taps, the player dies and the continue panel opens.
    /// </summary>
    static void ToGameOver() { Assert.True(Driver.RunUntil(() => Driver.Find("ContinuePanel").activeSelf, 60f)); }

    /// <summary>A pooled obstacle at the first lane's player, aimed at that lane as ObstacleGenerator aims it.</summary>
    static GameObject Place(Pool kind)
    {
        GameObject g = PoolManager.instance.Allocate(kind);
        // The position of the Player's first child, where the body stands, so the obstacle touches
        // the player at once.
        g.transform.position = FirstLane.transform.Find("Player").GetChild(0).position;
        // Every lane-destroying hit box in the object targets the first lane.
        foreach (OnHitDestroyLane h in g.GetComponentsInChildren<OnHitDestroyLane>()) h.laneToDestroy = FirstLane;
        return g;
    }

    [Fact] // PlayFab signs in with the device id and reads title data and statistics; the leaderboard button opens the board; a new best goes to the board and to the statistic
    public void LeaderboardAndBackend()
    {
        Game.Boot();
        // The stub maps the device id to an account; both the manager and the API must report that
        // id.
        string id = PlayFabClientAPI.Accounts[SystemInfo.deviceUniqueIdentifier];
        Assert.Equal(id, PlayFabManager.Instance.PlayFabId);
        Assert.Equal(id, PlayFabClientAPI.LoggedInPlayFabId);
        Assert.NotNull(PlayFabManager.Instance.titleData);
        Assert.NotNull(PlayFabManager.Instance.playerStatistics);
        Game.Press("LeaderboardButton");
        Assert.Equal(1, Social.LeaderboardShownCount);
        Game.Press("StartButton");
        ToGameOver();
        int best = scoreKeeper.instance.Score;
        Assert.True(best > 0);
        // The run's score is posted both to the leaderboard under the best-score id and to
        // PlayFab's bestScore statistic.
        Assert.Equal(best, Social.BestScores[GPGSIds.leaderboard_best_score]);
        Assert.Equal(best, PlayFabClientAPI.Statistics[id].Single(s => s.StatisticName == "bestScore").Value);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // a linearXpIncrement in title data makes the lane speed and the jump grow with the score
    public void TitleDataSpeedsTheLane()
    {
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // Under de-DE, '.' is a group separator, so a culture-sensitive parse of "1000.0" would
        // give 10000. The test expects 1000, so the value must be parsed without the current
        // culture.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // a comma decimal separator
        try { Boot(() => PlayFabClientAPI.TitleData["linearXpIncrement"] = "1000.0"); }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
        Assert.Equal(1000f, AlleyDataHolder.instance.linearXPIncrement);
        Game.Press("StartButton");
        Driver.RunSeconds(0.2f);
        ObstacleMover mover = FirstLane.GetComponentInChildren<ObstacleMover>();
        float start = mover.currentSpeed;
        Assert.True(Driver.RunUntil(() => scoreKeeper.instance.Score >= 2, 5f));
        Driver.Step();
        // After only 2 points, the speed must exceed 2.5 × its starting value, and a 0.1 s press
        // lifts the body above 2.
        Assert.True(mover.currentSpeed > 2.5f * start);
        Driver.MouseDown(new Vector2(Screen.width / 2, Screen.height / 2));
        Driver.RunSeconds(0.1f);
        Assert.True(FirstLane.GetComponentInChildren<JumpExecutor>().physicalPlayer.localPosition.y > 2f);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // a PlayFab call before login answers through the error callback and stores nothing; after login it stores
    public void PlayFabBeforeLogin()
    {
        Game.Fresh();
        Driver.LoadFirst(LevelNames.PreLoader.ToString());
        // Called right after loading, before any step, while no login has completed yet.
        PlayFabManager.Instance.ClientUpdatePlayerStatistics("bestScore", 7);
        Assert.True(Logged("Got error updating statistics:"));
        Assert.True(Logged("Must be logged in"));
        Assert.Empty(PlayFabClientAPI.Statistics);
        // One step completes the login, after which the same call stores 7.
        Driver.Step();
        PlayFabManager.Instance.ClientUpdatePlayerStatistics("bestScore", 7);
        Assert.True(Logged("Statistics updated!"));
        Assert.Equal(7, PlayFabClientAPI.Statistics[PlayFabManager.Instance.PlayFabId].Single().Value);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // Facebook, DeltaDNA, AppsFlyer (with DeltaDNA's user id), Everyplay and crash reporting start; Facebook's UI pauses the run
    public void SdkStartUp()
    {
        Game.StartRun();
        Assert.True(FB.IsInitialized);
        Assert.Equal(1, FB.ActivateAppCount);
        string user = DDNA.Instance.UserID;
        Assert.False(string.IsNullOrEmpty(user));
        Assert.True(DDNA.Instance.Settings.DebugMode);
        Assert.Equal("1.0.0", DDNA.Instance.ClientVersion);
        Assert.Equal(user, AppsFlyer.CustomerUserID);
        Assert.NotNull(AppsFlyer.DevKey);
        Assert.True(AppsFlyer.IsDebug);
        // The AppsFlyer id is logged, and the Everyplay support message is absent.
        Assert.True(Logged("AppsFlyerId = " + AppsFlyer.getAppsFlyerId()));
        Assert.False(Logged("Everyplay is supported"));
        Assert.True(Logged("CrashReporting.Init"));
        Driver.RunSeconds(1.2f);
        // Facebook's UI showing pauses time: Time.time and the score stay the same for 2 s. Hiding
        // it resumes scoring.
        FB.SimulateHide(false);
        float time = Time.time;
        int score = scoreKeeper.instance.Score;
        Driver.RunSeconds(2f);
        Assert.Equal(time, Time.time);
        Assert.Equal(score, scoreKeeper.instance.Score);
        FB.SimulateHide(true);
        Driver.RunSeconds(1.2f);
        Assert.True(scoreKeeper.instance.Score > score);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // start, death, game over and continue each send their event with its contents
    public void AnalyticsEvents()
    {
        Game.StartRun();
        Driver.Step();
        Assert.Equal(skinId.level1, Sent("gameStarted").data["skinId"]);
        ToGameOver();
        Dictionary<string, object> death = Sent("deathEvent").data;
        Assert.False(string.IsNullOrEmpty((string)death["contextName"]));
        Assert.IsType<ObstaclePatterns>(death["patternID"]);
        Assert.IsType<int>(death["obstacleIndex"]);
        // A run without taps dies on the first lane, so laneNumber is 1.
        Assert.Equal(1, death["laneNumber"]);
        Dictionary<string, object> over = Sent("gameOver").data;
        Assert.Equal(scoreKeeper.instance.Score, over["RideXP"]);
        Assert.Equal(scoreKeeper.instance.TotalScore, over["TotalXP"]);
        Assert.Equal(skinId.level1, over["skinId"]);
        Assert.Equal(trackKeeper.instance.AggregateLanesTimes[0], over["total1LaneTime"]);
        // Only lane time 0 accumulates, over 1 s, and the two-lane time stays 0.
        Assert.True((float)over["total1LaneTime"] > 1f);
        Assert.Equal(0f, over["total2LaneTime"]);
        Game.Press("AdButton");
        Driver.Step();
        Assert.Equal(scoreKeeper.instance.Score, Sent("gameContinue").data["RideXP"]);
        // Exactly these four events, in this order.
        Assert.Equal(new[] { "gameStarted", "deathEvent", "gameOver", "gameContinue" }, Analytics.Sent.Select(e => e.name));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // one event takes one type and a second is refused; with Unity Analytics off the event is only checked and logged
    public void AnalyticsRules()
    {
        Game.Boot();
        // Wrapping a gameOver event in a GameStartEvent keeps the first type and logs
        // "Dichiarazione inconsistente".
        AnalyticsCustomEvent twice = new GameStartEvent(new GameOverEvent(new plainCustomEvent(), 5, 9, new float[7], skinId.level2), skinId.level3);
        Assert.Equal(customEventType.gameOver, twice.type);
        Assert.True(Logged("Dichiarazione inconsistente"));
        // A plain event without a type is refused with the malformed-event log.
        new unityAnalyticsCustomEvent(new plainCustomEvent()).SendEvent();
        Assert.True(Logged("Tentativo di invio di un evento mal formattato"));
        Analytics.Sent.Clear();
        // With Unity Analytics off and debugging on, starting a run only logs the event's creation
        // and send and records nothing.
        AnalyticsManager.instance.useUnityAnalytics = false;
        AnalyticsManager.instance.debugAnalytics = true;
        Game.Press("StartButton");
        Driver.Step();
        Assert.True(Logged("GameStartEvent constructor: level1"));
        Assert.True(Logged("plainCustomEvent.SendEvent"));
        Assert.Empty(Analytics.Sent);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // the splash logo fades in and away, the intro slides fade in turn with their sound, the loading text scrambles into place
    public void SplashEffects()
    {
        Game.Fresh();
        Driver.LoadFirst(LevelNames.PreLoader.ToString());
        AudioSource sound = Driver.Find("IntroSlides").GetComponent<AudioSource>();
        Text text = Driver.Find("LoadingText").GetComponent<Text>();
        Driver.Step();
        // Starts the scramble. After 0.11 s the text has the 7 characters of "loading" but differs
        // from it; by 0.41 s it reads "loading".
        Driver.Find<PreloaderTextEffect>().startSetString("loading");
        Driver.RunSeconds(0.11f);
        Assert.Equal(1f, Alpha("Logo"), 2);
        Assert.Equal(1f, Alpha("IntroSlide0"), 2);
        Assert.Equal(0f, Alpha("IntroSlide1"), 2);
        Assert.False(sound.isPlaying);
        Assert.Equal(7, text.text.Length);
        Assert.NotEqual("loading", text.text);
        Driver.RunSeconds(0.1f);
        // Between these checks the slides are mid-crossfade and the intro sound starts.
        Assert.True(Alpha("IntroSlide1") > 0f && Alpha("IntroSlide0") < 1f);
        Assert.True(sound.isPlaying);
        Assert.Equal("introSound", sound.clip.name);
        Driver.RunSeconds(0.2f);
        Assert.Equal(0f, Alpha("Logo"), 2);
        Assert.Equal(0f, Alpha("IntroSlide0"), 2);
        Assert.Equal(1f, Alpha("IntroSlide1"), 2);
        Assert.Equal("loading", text.text);
        // gameScene must load within 1 s more.
        Assert.True(Driver.RunUntil(() => Application.loadedLevelName == LevelNames.gameScene.ToString(), 1f));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // on the menu the tip slides fade in turn and loop, the second showing its button once in; the sky turns from night to day with the row particles; ParticleSwitch turns them off
    public void MenuEffects()
    {
        Game.Boot();
        GameObject button = Driver.Find("SlideStoreButton");
        // The store button appears once Slide1 is fully in and hides again as the slides loop.
        Assert.True(Driver.RunUntil(() => button.activeSelf, 3f));
        Assert.Equal(0f, Alpha("Slide0"), 2);
        Assert.Equal(1f, Alpha("Slide1"), 2);
        Assert.True(Driver.RunUntil(() => !button.activeSelf, 3f));
        UICrossFaderWithButton slide1 = Driver.Find("Slide1").GetComponent<UICrossFaderWithButton>();
        slide1.fadeIn();
        slide1.fadeOut(); // out again before its button was due: the button stays hidden
        Driver.RunSeconds(0.6f);
        Assert.False(button.activeSelf);
        Assert.Equal(1f, Alpha("Slide0"), 2);
        Assert.Equal(0f, Alpha("Slide1"), 2);

        // At night, stars show, the cloud is hidden and only night particles emit; by day all
        // three flip.
        GameObject stars = Driver.Find("stars"), cloud = Driver.Find("cloud1");
        rowParticleEffectManager row = FirstLane.GetComponentInChildren<rowParticleEffectManager>();
        ParticleSystem day = Scenes.Get<ParticleSystem>(row, "dayPartSys"), night = Scenes.Get<ParticleSystem>(row, "nightPartSys");
        Assert.True(stars.activeSelf && !cloud.activeSelf && night.enableEmission && !day.enableEmission);
        // Waits up to 15 s for day, then one step so the managers react.
        Assert.True(Driver.RunUntil(() => SkyGeneralManager.isDay, 15f));
        Driver.Step();
        Assert.True(!stars.activeSelf && cloud.activeSelf && !night.enableEmission && day.enableEmission);
        // The sky texture's x offset tracks generalOffset to 2 decimals.
        Assert.Equal(SkyGeneralManager.generalOffset, Driver.Find("Sky").GetComponent<Renderer>().material.mainTextureOffset.x, 2);
        // Switching particles off stops both day and night emission.
        ParticleSwitch.instance.masterParticleSwitch = false;
        Driver.Step();
        Assert.False(day.enableEmission || night.enableEmission);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // in the run lamps swing when touched, enemies wear a random look and die with their animation, the firebomb glows, flags show their banner, lane canvases face the main camera, the last lane's death is captured
    public void RunEffects()
    {
        Game.StartRun();
        Driver.RunSeconds(1.5f);
        // The lamp and enemy2 are placed at the player so they are touched. The other enemy and
        // the bomb go to y -100, away from the player.
        GameObject lamp = Place(Pool.prop), stomped = Place(Pool.enemy2), looker = PoolManager.instance.Allocate(Pool.enemy1);
        GameObject bomb = PoolManager.instance.Allocate(Pool.firebomb);
        looker.transform.position = bomb.transform.position = new Vector3(0f, -100f, 0f);
        Driver.RunSeconds(0.5f);
        // The touched lamp triggers its swing with a delay under 0.5 and a light intensity above
        // 1.
        Assert.True(lamp.GetComponent<Animator>().WasTriggered("Sbarella"));
        Assert.True(lamp.GetComponent<Animator>().GetFloat("delay") < 0.5f);
        Assert.True(lamp.GetComponent<Light>().intensity > 1f);
        Assert.True(stomped.GetComponentInChildren<Animator>().WasTriggered("die"));
        // The random look is one of the materials Enemy1_look1 to Enemy1_look5.
        Assert.Matches("^Enemy1_look[1-5]$", looker.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name);
        Color glow = bomb.transform.Find("Glow").GetComponent<Renderer>().material.GetColor("_OutlineColor");
        Assert.True(glow.r == 1f && glow.g < 0.8f && glow.g > 0f);
        List<flag_manager> flags = Driver.FindAll<flag_manager>().FindAll(f => f.gameObject.activeInHierarchy);
        Assert.NotEmpty(flags);
        Assert.All(flags, f => Assert.True(f.transform.Find("Banner").gameObject.activeSelf));
        Assert.Same(Camera.main, FirstLane.transform.Find("LaneScore").GetComponent<Canvas>().worldCamera);

        ToGameOver();
        Sprite shot = Driver.Find("DeathScreenshotImage").GetComponent<Image>().sprite;
        Assert.NotNull(shot);
        // The death screenshot sprite is 576 × 324.
        Assert.Equal(new Vector2(576f, 324f), new Vector2(shot.rect.width, shot.rect.height));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // the debug jump button makes the player jump while held (HoldButton, debugJump); the screenshot movie writes a frame a frame
    public void DebugJumpAndMovie()
    {
        Game.StartRun();
        Driver.RunSeconds(1.5f);
        Driver.Find("DebugPanel").SetActive(true);
        Button button = Driver.Find("DebugJumpButton").GetComponent<Button>();
        JumpExecutor jump = FirstLane.GetComponentInChildren<JumpExecutor>();
        // While the debug button is held, the jump stalls above 2; after release, the state
        // returns to none.
        Driver.Hold(button, true);
        Driver.RunSeconds(0.5f);
        Assert.True(button.GetComponent<HoldButton>().isPressed);
        Assert.Equal(JumpExecutor.jumpState.stalling, jump.state);
        Assert.True(jump.physicalPlayer.localPosition.y > 2f);
        Driver.Hold(button, false);
        Driver.RunSeconds(0.5f);
        Assert.False(button.GetComponent<HoldButton>().isPressed);
        Assert.Equal(JumpExecutor.jumpState.none, jump.state);

        string folder = Directory.GetCurrentDirectory();
        // The working directory is moved to the save folder for the capture, and the finally
        // restores it even on failure.
        Directory.SetCurrentDirectory(Game.SaveFolder);
        try
        {
            Driver.Find("ScreenshotMovie").SetActive(true);
            for (int i = 0; i < 3; i++) Driver.Step();
        }
        finally { Directory.SetCurrentDirectory(folder); }
        // Capture runs at 25 frames per second, and three steps give three shot files in
        // ScreenshotMovieOutput.
        Assert.Equal(25, Time.captureFramerate);
        Assert.Equal(3, Directory.GetFiles(Path.Combine(Game.SaveFolder, "ScreenshotMovieOutput"), "shot *.png").Length);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // the leaderboard scene lays out its rows top to bottom (UIListLoadOnStart, UIUtils)
    public void LeaderboardList()
    {
        Game.Boot();
        Game.Press("StoreButton");
        Game.Press("LeaderboardSceneButton");
        Driver.Step();
        Transform list = Driver.Find("LeaderboardList").transform;
        Assert.Equal(5, list.childCount);
        for (int i = 0; i < 5; i++)
        {
            RectTransform r = (RectTransform)list.GetChild(i);
            // Row i spans from 1 − 0.05 − 0.17 × i at the top to 0.15 lower; row 2 spans 0.61 to
            // 0.46.
            Assert.Equal(1f - 0.05f - 0.17f * i, r.anchorMax.y, 3);
            Assert.Equal(r.anchorMax.y - 0.15f, r.anchorMin.y, 3);
        }
        Assert.Empty(Driver.Errors);
    }

    [Fact] // IxtanixTester logs eight no-repeat draws, none near the last five, the starving value every fourth; weighted choice, list pick, RandomHelper
    public void Randomizer()
    {
        Game.Boot();
        Driver.Find("DebugInput").AddComponent<IxtanixTester>();
        Driver.Step();
        // Parses the number after the 8-character "result: " prefix of each draw log.
        List<float> draws = Driver.Logs.Where(l => l.StartsWith("result: ")).Select(l => float.Parse(l.Substring(8))).ToList();
        Assert.Equal(8, draws.Count);
        // The fourth and eighth draws are the starving value 0.
        Assert.Equal(0f, draws[3]);
        Assert.Equal(0f, draws[7]);
        for (int i = 0; i < 8; i++)
            if (i % 4 != 3)
            {
                Assert.InRange(draws[i], 1f, 9f);
                // Each other draw lies in 1 to 9 and differs by more than 0.99 from each of up to
                // five previous draws.
                for (int j = Math.Max(0, i - 5); j < i; j++) Assert.True(Math.Abs(draws[i] - draws[j]) > 0.99f);
            }
        // A second tester on the same key logs a duplicate-initialization message.
        Driver.Find("DebugInput").AddComponent<IxtanixTester>();
        Driver.Step();
        Assert.True(Logged("duplicate initializzation on tua"));
        // After closing, a draw returns 0 and logs the missing initialization.
        IXTANIX_Randomizer.closeNoRepeat(mortacci.tua);
        Assert.Equal(0f, IXTANIX_Randomizer.norepeatRandomRange(numericDistributions.normal, 1, 9, mortacci.tua));
        Assert.True(Logged("initializzation missing on tua"));

        Dictionary<string, float> weights = new Dictionary<string, float> { { "never", 0f }, { "one", 1f }, { "three", 3f } };
        // Over 4000 picks, weight 0 is never chosen, and weight 3 is chosen 2.5 to 3.5 times as
        // often as weight 1.
        List<string> picks = Enumerable.Range(0, 4000).Select(i => IXTANIX_Randomizer.RandomChoiceFollowingDistribution(weights)).ToList();
        Assert.DoesNotContain("never", picks);
        Assert.InRange(picks.Count(p => p == "three") / (float)picks.Count(p => p == "one"), 2.5f, 3.5f);
        List<int> items = new List<int> { 4, 5, 6 };
        // A hundred picks from 4, 5 and 6 must cover exactly those values.
        Assert.Equal(items, Enumerable.Range(0, 100).Select(i => IXTANIX_Randomizer.RandomFromList(items)).Distinct().OrderBy(i => i));
        Assert.Same(RandomHelper.Instance, RandomHelper.Instance);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // the UUnit runner runs one case a frame, logs the summary and removes itself
    public void UUnitRunner()
    {
        Game.Boot();
        GameObject runner = new GameObject("TestRunner");
        runner.AddComponent<UnityIncrementalTestRunner>();
        // The first step logs no summary; the second step logs it.
        Driver.Step();
        Assert.False(Logged("tests run"));
        Driver.Step();
        string summary = Driver.Logs.Single(l => l.Contains("tests run"));
        Assert.StartsWith("2 tests run, 1 passed, 1 failed", summary);
        Assert.Contains("FailingCase.Fails: boom", summary);
        // Unity's null comparison shows the runner object was destroyed, and a further step adds
        // no second summary.
        Assert.True(runner == null);
        Driver.Step();
        Assert.Single(Driver.Logs, l => l.Contains("tests run"));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // TestManager logs its start, runs its procedure and logs each check's outcome
    public void TestManagerProcedure()
    {
        Game.Boot();
        GameObject plain = new GameObject("PlainTest"), lanes = new GameObject("LaneTest");
        TestManager[] tests = { plain.AddComponent<TestManager>(), lanes.AddComponent<LaneCheck>() };
        foreach (TestManager t in tests)
        {
            // The verbose, outcome and name members are set through Scenes.Set before the first
            // step runs Start.
            Scenes.Set(t, "debugVerbose", true);
            Scenes.Set(t, "debugOutcome", true);
            Scenes.Set(t, "TestName", t.gameObject.name);
        }
        Driver.Step();
        // The log prefix includes the object's instance id, so the plain test's lines can be
        // selected and compared in order.
        string head = "TestManager| object: PlainTest id: " + plain.GetInstanceID() + "-";
        List<string> logs = Driver.Logs.Where(l => l.StartsWith(head)).Select(l => l.Substring(head.Length)).ToList();
        Assert.Equal(new[] { "PlainTest-----Start", "Default doInitialize", "PlainTest-----Launched", "Default Dotest" }, logs);
        Assert.True(Logged("LaneTest id: " + lanes.GetInstanceID() + "-lanes ok, value:1"));
        Assert.True(Logged("LaneTest id: " + lanes.GetInstanceID() + "-score ######TEST FAILED!!!, value A:0 value B:5"));
        Assert.Empty(Driver.Errors);
    }

    [Fact] // Space adds a lane, which enters with its intro effect while its curtain's sparks follow the curtain
    public void SpaceAddsALane()
    {
        Game.StartRun();
        Driver.RunSeconds(1.5f);
        // Space logs "space" and adds a second lane.
        Driver.Key(KeyCode.Space);
        Driver.Step();
        Assert.Contains("space", Driver.Logs);
        Assert.Equal(2, AlleyDataHolder.currentLanes);
        LaneAnimator added = Driver.FindAll<LaneAnimator>().Single(l => l.gameObject.activeInHierarchy && l.gameObject != FirstLane);
        Driver.RunSeconds(0.2f);
        Assert.True(Scenes.Get<ParticleSystem>(added.GetComponentInChildren<rowParticleEffectManager>(), "introPartSys").isPlaying);
        // The new lane's curtain is active and left of -20, and its sparks share the curtain's
        // position.
        Assert.True(added.Sipario.gameObject.activeSelf && added.Sipario.localPosition.x < -20f);
        Assert.Equal(added.Sipario.position, added.GetComponentInChildren<siparioParticleManager>().transform.position);
        Assert.Empty(Driver.Errors);
    }

    [Fact] // with the debug immunity toggle on an enemy touching the player costs no lane, off it does; a lost game takes no lane
    public void DebugImmunity()
    {
        Game.StartRun();
        Driver.RunSeconds(1.5f);
        Driver.Find("DebugPanel").SetActive(true);
        Toggle immune = Driver.Find("DebugImmunityToggle").GetComponent<Toggle>();
        Driver.Toggle(immune, true);
        // With immunity on, an enemy placed at the player costs no lane over 1.5 s.
        Place(Pool.enemy1);
        Driver.RunSeconds(1.5f);
        Assert.Equal(1, AlleyDataHolder.currentLanes);
        Driver.Toggle(immune, false);
        Place(Pool.enemy1);
        // With immunity off, the lane is lost within 3 s, which ends the game with no lanes.
        Assert.True(Driver.RunUntil(() => AlleyDataHolder.currentLanes == 0, 3f));
        // Space after the loss logs the refusal and leaves 0 lanes.
        Driver.Key(KeyCode.Space);
        Driver.Step();
        Assert.True(Logged("tentativo di aggiunta lane a game perso"));
        Assert.Equal(0, AlleyDataHolder.currentLanes);
        Assert.Empty(Driver.Errors);
    }
}
