using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Sent = UnityEngine.Analytics.Analytics;

// Losing lanes, game over, continue, bonuses and skins.
public class LaneTests
{
    static readonly Vector2 Mid = new Vector2(960, 540);

    // A run from a save holding this XP and equipped skin (none: no save), the dice fixed.
    static void Start(int xp = -1, skinId skin = skinId.level1)
    {
        Game.Fresh();
        // Seeded after Fresh and before the run starts, so the generator's picks repeat from test
        // to test.
        UnityEngine.Random.InitState(1);
        // With the default xp of -1 no save is written, and the new folder made by Fresh leaves
        // the game as on a first install.
        if (xp >= 0)
        {
            Permanent.ScoreData.save(new ScoreData { totalXP = xp });
            Permanent.skinSelection.save(new skinPermanentData { lastEquipped = skin });
        }
        // The true argument makes the second Fresh inside Boot keep the folder that holds the save
        // just written.
        Game.StartRun(true);
    }

    // The player taps for a warp or an enemy on the ground just ahead on the middle lane, never into one up there.
    static bool Play(Func<bool> done, float seconds)
    {
        // Frames left before the finger lifts; 0 means the finger is up.
        int held = 0;
        // At 60 steps a second this runs at most seconds*60 frames, for example 5400 for 90 s, and
        // stops early once done holds.
        for (int f = 0; f < seconds * 60 && !done(); f++)
        {
            // A press is only considered on a frame with the finger up, so a jump lasts 27 frames
            // (0.45 s), and the next one can start on the frame after the release.
            if (held > 0 && --held == 0) Driver.MouseUp(Mid);
            else if (held == 0 && JumpFor()) { Driver.MouseDown(Mid); held = 27; }
            Driver.Step();
        }
        // A press still down at the end is released, so the next phase of the test starts with the
        // finger up.
        if (held > 0) { Driver.MouseUp(Mid); Driver.Step(); }
        // done is read again, so a goal reached on the last frame still counts.
        return done();
    }

    /// <summary>
    /// done never holds, so the jumping player plays for the full time.
    /// </summary>
    static void Wait(float seconds) { Play(() => false, seconds); }

    static bool JumpFor()
    {
        // Without a lane that AlleyDataHolder calls the middle one, the player does not jump.
        GameObject mid = Lanes().FirstOrDefault(AlleyDataHolder.isMidLane);
        bool jump = false;
        if (mid == null) return false;
        foreach (Collider c in Driver.FindAll<Collider>())
        {
            bool enemy = c.GetComponent<OnHitDestroyLane>() != null;
            // Only enabled, active colliders of enemies (OnHitDestroyLane) or warps (OnHitAddLane)
            // count.
            if (!c.enabled || !c.gameObject.activeInHierarchy || !enemy && c.GetComponent<OnHitAddLane>() == null) continue;
            // Offset of the collider's center from the middle lane's origin, in world units.
            Vector3 p = c.transform.position + c.center - mid.transform.position;
            // The window is 0 to 6 units up and 2.5 to 4.5 along x: an enemy at (3, 1) counts,
            // while one at (5, 1) is ignored until it comes closer.
            if (p.y < 0f || p.y > 6f || p.x < 2.5f || p.x > 4.5f) continue;
            // An enemy above 2 units vetoes the jump at once, even if a warp or a ground enemy in
            // the window asked for one.
            if (enemy && p.y > 2f) return false;
            jump = true;
        }
        return jump;
    }

    /// <summary>
    /// Filtered by laneExists, so LaneAnimator objects the holder no longer counts as lanes are
    /// left out.
    /// </summary>
    static List<GameObject> Lanes() { return Driver.FindAll<LaneAnimator>().Select(l => l.gameObject).Where(AlleyDataHolder.laneExists).ToList(); }
    /// <summary>
    /// Slot indices sorted upward, for example {-1, 0, 1} for three lanes.
    /// </summary>
    static List<int> Slots() { return AlleyDataHolder.getIndexedLaneList().OrderBy(i => i).ToList(); }
    static PlayerManager PlayerOf(GameObject lane) { return lane.GetComponentInChildren<PlayerManager>(); }
    static bool Shown(string panel) { GameObject g = Driver.Find(panel); return g != null && g.activeInHierarchy; }
    static int Events(string name) { return Sent.Sent.Count(e => e.name == name); }
    /// <summary>
    /// Data of the latest event with that name; Enumerable.Last throws if there is none.
    /// </summary>
    static Dictionary<string, object> Last(string name) { return Sent.Sent.Last(e => e.name == name).data; }

    // An item from the scene's pool put where the lane's player stands.
    static GameObject Put(Pool kind, GameObject lane)
    {
        GameObject g = PoolManager.instance.Allocate(kind);
        // Placed on the player's hit box, so the overlap happens without waiting for the item to
        // travel.
        g.transform.position = PlayerOf(lane).hitBox.transform.position;
        return g;
    }

    // An enemy from the pool runs into the lane's player, as the generator would have placed it.
    static void Hit(GameObject lane)
    {
        GameObject e = Put(Pool.enemy1, lane);
        OnHitDestroyLane d = e.GetComponentInChildren<OnHitDestroyLane>();
        // The enemy is given its lane and the current context, pattern and index, which the
        // deathEvent then carries.
        d.laneToDestroy = lane;
        d.setAnalyticsData(ObstacleDataHolder.currentContextName, ObstacleDataHolder.currentPatternName, ObstacleDataHolder.CurrentIndexInPattern);
        // Stops as soon as the lane is gone; a shielded or immune lane survives, and the full 1.5
        // s passes.
        Play(() => !AlleyDataHolder.laneExists(lane), 1.5f);
        // Returned to the pool even when the lane survived, so it is out of play for the next
        // step.
        PoolManager.instance.Deallocate(e);
    }

    static GameObject Pick(Pool kind, GameObject lane)
    {
        // The bonus is put on the player and picked up within 0.1 s (6 frames); it is returned so
        // its effects can be checked.
        GameObject b = Put(kind, lane);
        Driver.RunSeconds(0.1f);
        return b;
    }

    /// <summary>
    /// A lane in its outro has been hit and is leaving.
    /// </summary>
    static bool Leaving(GameObject lane) { return lane.GetComponent<LaneAnimator>().status == LaneAnimator.rowStatus.outro; }

    [Fact]
    public void a_hit_costs_a_lane()
    {
        Start();
        // Plays until a warp has added a second lane, then until some lane starts its outro.
        Assert.True(Play(() => AlleyDataHolder.currentLanes >= 2, 90));
        Assert.True(Play(() => Lanes().Any(Leaving), 90));
        // Lane count at the moment of the loss; the deathEvent's laneNumber must equal it.
        int most = AlleyDataHolder.currentLanes;
        List<GameObject> lost = Lanes().Where(Leaving).ToList();
        Driver.Step();
        // The frame after a loss runs in slow motion.
        Assert.True(Time.timeScale < 1f);
        Assert.All(lost, l => Assert.Equal(PlayerManager.status.die, PlayerOf(l).State));
        Assert.True(Driver.RunUntil(() => !lost.Any(AlleyDataHolder.laneExists), 3));
        Wait(1);
        List<int> slots = Slots();
        // Each deathEvent removed one lane: for example, 3 lanes at most and 1 death leave 2
        // slots.
        Assert.Equal(most - Events("deathEvent"), slots.Count);
        // The slots left are recentred starting at -(n-1)/2 with integer division: 2 lanes give
        // {0, 1}, 3 give {-1, 0, 1} and 4 give {-1, 0, 1, 2}.
        Assert.Equal(Enumerable.Range(-(slots.Count - 1) / 2, slots.Count), slots);
        // Each lane stands at its slot times LaneSpacing on y, to one decimal place.
        Assert.All(Lanes(), l => Assert.Equal(AlleyDataHolder.getIntendedPos(l) * Scenes.LaneSpacing, l.transform.position.y, 1));
        Assert.Equal(1f, Time.timeScale);
        Dictionary<string, object> death = Sent.Sent.First(e => e.name == "deathEvent").data;
        Assert.Equal(most, death["laneNumber"]);
        Assert.NotNull(death["contextName"]);
        Assert.Contains(Driver.FindAll<enemyLocalAnimManager>(), a => Scenes.Get<Animator>(a, "anim").WasTriggered("attack"));
        // Lanes remain, so this is no game over.
        Assert.Equal(0, Events("gameOver"));
        Assert.Empty(Driver.Errors);
    }

    // No taps: the first enemy takes the only lane.
    static int UntilOver(int overs = 1)
    {
        // overs counts the gameOver events of the whole process, so UntilOver(2) waits for a
        // second game over; the score read afterwards belongs to the run that just ended.
        Assert.True(Driver.RunUntil(() => Events("gameOver") >= overs, 30));
        return scoreKeeper.instance.Score;
    }

    [Fact]
    public void The_first_lane_leaves_after_its_outro_even_with_no_obstacle_section_listed()
    {
        Game.Boot();
        GameObject lane = AlleyDataHolder.instance.baseRowObject;
        // Every section the lane's LaneManager lists is broadcast as destroyed, iterating over a
        // copy so that handlers changing the list don't break the loop.
        foreach (GameObject section in Scenes.Get<List<GameObject>>(lane.GetComponentInChildren<LaneManager>(), "sectionsList").ToList())
            eventHandlerManager.Broadcast(null, eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, new GOEventArg { gameObjectArg = section });
        Driver.RunSeconds(1);
        eventHandlerManager.Broadcast(null, eventChannels.inGame, inGameChannelEvents.eliminateLane, new GOEventArg { gameObjectArg = lane });
        // lane == null uses the Object equality, which becomes true once the lane is destroyed.
        Assert.True(Driver.RunUntil(() => lane == null, 5));
        Assert.Empty(Driver.Errors);
    }

    static ScoreData Saved() { return Permanent.ScoreData.load<ScoreData>(); }

    [Fact]
    public void game_over_saves_the_run()
    {
        Start();
        int score = UntilOver();
        Assert.True(score > 0);
        // From no save, the total XP and the best score both equal this single run's score.
        Assert.Equal(score, Saved().totalXP);
        Assert.Equal(score, Saved().bestScore);
        Assert.Equal(score, Social.BestScores[GPGSIds.leaderboard_best_score]);
        Assert.Equal(score, PlayFab.PlayFabClientAPI.Statistics[PlayFab.PlayFabClientAPI.LoggedInPlayFabId].Single(s => s.StatisticName == "bestScore").Value);
        Assert.Equal(score, Last("gameOver")["RideXP"]);
        Assert.True((float)Last("gameOver")["total1LaneTime"] > 0f);
        Assert.Equal("menuMusic", Driver.Find("MusicManager").GetComponent<AudioSource>().clip.name);
        Assert.False(Shown("ContinuePanel"));
        // The continue panel is not shown at once but appears within 2 s.
        Assert.True(Driver.RunUntil(() => Shown("ContinuePanel"), 2));
        // While the panel is up, the obstacle pattern counter and index must not move for 3 s.
        int patterns = Scenes.Get<int>(ObstacleDataHolder.instance, "globalPatternCounter"), index = ObstacleDataHolder.CurrentIndexInPattern;
        Driver.RunSeconds(3);
        Assert.Equal(patterns, Scenes.Get<int>(ObstacleDataHolder.instance, "globalPatternCounter"));
        Assert.Equal(index, ObstacleDataHolder.CurrentIndexInPattern);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void Best_score_is_read_back_at_the_next_start_and_reported_only_when_beaten()
    {
        Start();
        int best = UntilOver();
        // A new process that keeps the save folder: statics and services are reset and the save
        // stays.
        Game.Fresh(true);
        UnityEngine.Random.InitState(1);
        Game.StartRun(true);
        Assert.Equal(best, scoreKeeper.BestScore);
        // The total so far is the first run's score alone.
        Assert.Equal(best, scoreKeeper.instance.TotalScore);
        Assert.Equal(best.ToString(), Driver.Find("StartBestScore").GetComponent<Text>().text);
        int score = UntilOver();
        Assert.True(score <= best);
        // XP accumulates over runs: for example, 40 and then 35 give a total of 75.
        Assert.Equal(best + score, Saved().totalXP);
        Assert.Equal(best, Saved().bestScore);
        Assert.Empty(Social.BestScores);
        Assert.DoesNotContain(PlayFab.PlayFabClientAPI.Statistics.Values.SelectMany(v => v), s => s.StatisticName == "bestScore");
        Assert.Empty(Driver.Errors);
    }

    // After a game over with no continue offered: the new-best panel, the recap, then the start panel again.
    static void NoContinueThenBackToStart()
    {
        Driver.RunSeconds(2);
        Assert.False(Shown("ContinuePanel"));
        // With no continue offered, a new best shows its panel first.
        Assert.True(Shown("NewBestPanel"));
        Game.Press("NewBestContinueButton");
        Game.Press("RecapContinueButton");
        Assert.True(Driver.RunUntil(() => Driver.Find("StartButton") != null && Driver.Find("StartButton").activeInHierarchy, 3));
    }

    [Fact]
    public void continue_with_an_ad()
    {
        Start();
        int first = UntilOver();
        Assert.True(Driver.RunUntil(() => Shown("ContinuePanel"), 2));
        // One ad is shown and one lane is given back at once.
        Game.Press("AdButton");
        Assert.Equal(1, Advertisement.ShownCount);
        Assert.Equal(1, AlleyDataHolder.currentLanes);
        Driver.RunSeconds(0.5f);
        Assert.False(Shown("ContinuePanel"));
        Assert.True(Shown("InGameGui"));
        Assert.Equal(1, Events("gameContinue"));
        Assert.True(scoreKeeper.instance.Score >= first);
        // The continued run ends at the second gameOver of the process.
        int second = UntilOver(2);
        Assert.True(second > first);
        // The continue counts as one run: the total XP is the final score, not the two game-over
        // scores added.
        Assert.Equal(second, Saved().totalXP);
        NoContinueThenBackToStart();
        Assert.True(adManager.instance.CanShow());
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void Continue_panel_only_when_an_ad_can_show_and_its_timer_ends_on_the_end_panel()
    {
        Start();
        // With no ad ready, no continue is offered.
        Advertisement.Ready = false;
        UntilOver();
        NoContinueThenBackToStart();
        Advertisement.Ready = true;
        // The second run, with ads ready again, starts from the start button.
        Game.Press("StartButton");
        UntilOver(2);
        Assert.True(Driver.RunUntil(() => Shown("ContinuePanel"), 2));
        Driver.RunSeconds(2.8f);
        // Roughly 2.8 s after the panel appears, the timer slider is near half, so the timer runs
        // about 5 s.
        Assert.InRange(Driver.Find("AdTimerSlider").GetComponent<Slider>().value, 0.4f, 0.6f);
        Driver.RunSeconds(2.2f);
        Assert.True(Shown("ContinuePanel"));
        Assert.True(Driver.RunUntil(() => !Shown("ContinuePanel"), 1));
        // Exactly one of the recap and new-best panels follows the timer.
        Assert.True(Shown("RecapPanel") != Shown("NewBestPanel"));
        Assert.Equal(0, Advertisement.ShownCount);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void Double_score_prize_doubles_the_score_instead()
    {
        Start();
        // With the doubleScore prize, the ad doubles the score and gives no lane back.
        adManager.instance.prize = adManager.reward.doubleScore;
        int score = UntilOver();
        Assert.True(Driver.RunUntil(() => Shown("ContinuePanel"), 2));
        Game.Press("AdButton");
        Assert.Equal(2 * score, scoreKeeper.instance.Score);
        Assert.Equal(0, AlleyDataHolder.currentLanes);
        Assert.Equal(0, Events("gameContinue"));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void a_warp_adds_a_lane()
    {
        Start();
        Assert.True(Play(() => AlleyDataHolder.currentLanes == 2, 90));
        GameObject added = Lanes().Single(l => l != AlleyDataHolder.instance.baseRowObject);
        Assert.Equal(new List<int> { 0, 1 }, Slots());
        Assert.Equal(1, AlleyDataHolder.getIntendedPos(added));
        Assert.Equal(LaneAnimator.rowStatus.entry, added.GetComponent<LaneAnimator>().status);
        // The lane's Sipario child is shown during its entry.
        Assert.True(added.transform.Find("Sipario").gameObject.activeSelf);
        Assert.Equal(1, trackKeeper.instance.Warps);
        Assert.True(Driver.RunUntil(() => added.GetComponent<LaneAnimator>().status == LaneAnimator.rowStatus.norm, 2));
        // Once in norm status, the lane sits at slot 1, one LaneSpacing up.
        Assert.Equal(Scenes.LaneSpacing, added.transform.position.y, 1);
        Assert.True(Driver.RunUntil(() => PlayerOf(added).State == PlayerManager.status.run, 2));
        Assert.Empty(Driver.Errors);
    }

    /// <summary>
    /// The next test counts on each press adding a lane until there are seven.
    /// </summary>
    static void Space() { Driver.Key(KeyCode.Space); Driver.Step(); }

    [Fact]
    public void Lanes_add_on_the_balanced_side_up_to_seven_and_rebalance_around_the_middle_after_a_loss()
    {
        Start();
        List<int> added = new List<int>();
        // Eight presses: the first six add a lane each, alternating above and below the middle,
        // and the last two add none.
        for (int i = 0; i < 8; i++)
        {
            List<int> was = Slots();
            Space();
            added.AddRange(Slots().Except(was));
        }
        Assert.Equal(new List<int> { 1, -1, 2, -2, 3, -3 }, added);
        Assert.Equal(7, AlleyDataHolder.currentLanes);
        Wait(2);
        // With seven lanes the camera size is 40 and each LaneScore sits at x 62.
        Assert.Equal(40f, Camera.main.orthographicSize, 0);
        Assert.All(Lanes(), l => Assert.Equal(62f, l.transform.Find("LaneScore").localPosition.x, 0));
        // Losing slot 0 of -3..3 leaves six lanes, recentred to -2..3.
        Hit(Lanes().Single(AlleyDataHolder.isMidLane));
        Assert.Equal(new List<int> { -2, -1, 0, 1, 2, 3 }, Slots());
        GameObject side = Lanes().Single(l => AlleyDataHolder.getIntendedPos(l) == 3);
        // Losing slot 3 leaves five lanes at -2..2.
        Hit(side);
        Assert.Equal(new List<int> { -2, -1, 0, 1, 2 }, Slots());
        while (AlleyDataHolder.currentLanes > 1) Hit(Lanes().First());
        Assert.Equal(new List<int> { 0 }, Slots());
        // One lane is left, so there is still no game over.
        Assert.Equal(0, Events("gameOver"));
        Wait(2);
        // With one lane the camera size goes back to 20 and LaneScore to x 40.
        Assert.Equal(20f, Camera.main.orthographicSize, 0);
        Assert.Equal(40f, Lanes().Single().transform.Find("LaneScore").localPosition.x, 0);
        Hit(Lanes().Single());
        Driver.RunSeconds(0.2f);
        Assert.Equal(1, Events("gameOver"));
        // The game over keeps a screenshot sprite for the end screen.
        Assert.NotNull(Driver.Find("DeathScreenshotImage").GetComponent<Image>().sprite);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void Seven_lanes_lost_down_to_game_over_all_leave_with_their_sections_and_obstacles_back_in_the_pool()
    {
        Start();
        GameObject first = AlleyDataHolder.instance.baseRowObject;
        // Six presses make seven lanes, which 40 s of play then wear down to game over.
        for (int i = 0; i < 6; i++) Space();
        Wait(40);
        UntilOver();
        // 3 s for the last outros and the return of their objects to the pools.
        Driver.RunSeconds(3);
        Assert.Empty(Driver.Errors);
        Assert.True(first == null);
        Assert.DoesNotContain(Driver.FindAll<LaneAnimator>(), l => l.gameObject.activeInHierarchy);
        // Score popups stay with their enemy and props with their section; the first lane's sections go with it.
        Pool[] held = { Pool.enemyScorePopup, Pool.prop };
        // Every pool member with a linked object, other than the two kinds above, must be back in
        // the list of its birth pool.
        Assert.All(Driver.FindAll<BasicPoolIntegration>().Where(b => b.linkedObj != null && !held.Contains(b.birthPool)), b => Assert.Contains(b, PoolManager.instance.Pooled[b.birthPool]));
    }

    /// <summary>
    /// The armour shown on the lane's player model.
    /// </summary>
    static GameObject Armour(GameObject lane) { return lane.transform.Find("Player/Body").GetComponentInChildren<playerLocalAnimManager>().transform.Find("ArmorElement").gameObject; }

    [Theory]
    [InlineData(skinId.level4)]
    [InlineData(skinId.level8)]
    public void Shielded_skins_lose_the_shield_first_and_level8_picks_it_back(skinId skin)
    {
        // A save with 5000 XP and the skin equipped; the test expects the shield at the start.
        Start(5000, skin);
        GameObject lane = AlleyDataHolder.instance.baseRowObject;
        Assert.True(Armour(lane).activeSelf);
        // The first hit costs the shield, not the lane, and sends no deathEvent.
        Hit(lane);
        Assert.True(AlleyDataHolder.laneExists(lane));
        Assert.False(Armour(lane).activeSelf);
        Assert.Equal(0, Events("deathEvent"));
        GameObject shield = Pick(Pool.shield, lane);
        // Only level8 takes the shield back, and its PickFx plays.
        Assert.Equal(skin == skinId.level8, Armour(lane).activeSelf);
        Assert.Equal(skin == skinId.level8, shield.transform.Find("PickFx").GetComponent<ParticleSystem>().isPlaying);
        if (skin == skinId.level8)
        {
            Hit(lane);
            Assert.True(AlleyDataHolder.laneExists(lane));
        }
        // This hit kills the lane: the second one for level4, the third for level8.
        Hit(lane);
        Assert.False(AlleyDataHolder.laneExists(lane));
        Assert.Equal(1, Events("deathEvent"));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void Level6_is_immune_while_its_star_lasts_and_the_star_speeds_the_lanes()
    {
        Start(5000, skinId.level6);
        GameObject lane = AlleyDataHolder.instance.baseRowObject;
        // Half a second of play before the base speed is read.
        Wait(0.5f);
        float speed = AlleyDataHolder.instance.speedTimer.CurrentValue;
        Pick(Pool.mariostar, lane);
        // The star raises the speed by more than 0.1.
        Assert.True(AlleyDataHolder.instance.speedTimer.CurrentValue > speed + 0.1f);
        Hit(lane);
        Assert.True(AlleyDataHolder.laneExists(lane));
        // After 5 s the star is over and the speed is back within 0.1 of the base.
        Wait(5);
        Assert.True(AlleyDataHolder.instance.speedTimer.CurrentValue < speed + 0.1f);
        Hit(lane);
        Assert.False(AlleyDataHolder.laneExists(lane));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void Firebomb_kills_the_enemies_on_screen_and_those_spawned_while_it_lasts()
    {
        Start();
        GameObject lane = AlleyDataHolder.instance.baseRowObject;
        // Plays up to 10 s until an active OnPassIncreaseScore object is past x 5.
        Assert.True(Play(() => Driver.FindAll<OnPassIncreaseScore>().Any(e => e.gameObject.activeInHierarchy && e.transform.position.x > 5), 10));
        List<EnemyDeathManager> seen = Driver.FindAll<EnemyDeathManager>().Where(e => e.gameObject.activeInHierarchy).ToList();
        GameObject bomb = Pick(Pool.firebomb, lane);
        Assert.True(bomb.transform.Find("Explosion").gameObject.activeSelf);
        Assert.False(bomb.transform.Find("Idle").gameObject.activeSelf);
        Assert.Equal("FireBombPick", bomb.GetComponent<AudioSource>().clip.name);
        Assert.All(seen, e => Assert.Equal(EnemyDeathManager.enemyStatus2.die, e.enemyStatus2Var));
        // An enemy placed while the bomb lasts dies at once, and the lane survives.
        EnemyDeathManager late = Put(Pool.enemy1, lane).GetComponent<EnemyDeathManager>();
        Assert.Equal(EnemyDeathManager.enemyStatus2.die, late.enemyStatus2Var);
        Driver.RunSeconds(0.2f);
        Assert.True(AlleyDataHolder.laneExists(lane));
        PoolManager.instance.Deallocate(late.gameObject);
        Wait(5);
        late = Put(Pool.enemy3, lane).GetComponent<EnemyDeathManager>();
        // 5 s later the bomb's effect is over, so a new enemy stays idle.
        Assert.Equal(EnemyDeathManager.enemyStatus2.idle, late.enemyStatus2Var);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void a_skin_unlocked_by_the_run_is_equipped_and_restored_at_the_next_start()
    {
        // 99 XP, so the run itself pushes the total to the level2 unlock.
        Start(99);
        Assert.Equal(skinId.level1, skinDataHolder.Equipped.id);
        UntilOver();
        Assert.True(Driver.RunUntil(() => Shown("ContinuePanel"), 2));
        // Skips the continue, so the run ends and the skin show-off scene follows the recap.
        Game.Press("SkipContinueButton");
        Game.Press("NewBestContinueButton");
        Driver.RunSeconds(5);
        Game.Press("RecapContinueButton");
        Assert.True(Driver.RunUntil(() => Application.loadedLevelName == LevelNames.skinShowOff.ToString(), 2));
        Assert.Equal(skinId.level2, skinDataHolder.Equipped.id);
        // Restarts with the same save folder, so the equipped skin must be read back.
        Game.Boot(true);
        Assert.Equal(skinId.level2, skinDataHolder.Equipped.id);
        Assert.Equal("Model_level2 (Clone)", PlayerOf(AlleyDataHolder.instance.baseRowObject).hitBox.GetComponentInChildren<playerLocalAnimManager>().name);
        // With level2, a lane click is worth 1.05, checked to 3 decimals.
        Assert.Equal(1.05f, scoreKeeper.getScoreForEvent(scoreKeeper.scoreIncreaseType.laneClick), 3);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void A_skin_unlocks_at_its_threshold()
    {
        Start(100);
        // 100 XP unlocks level2 but not level3, so level3 is refused and level2 is equipped and
        // saved.
        skinDataHolder.setEquipped = skinId.level3;
        Assert.Equal(skinId.level1, skinDataHolder.Equipped.id);
        skinDataHolder.setEquipped = skinId.level2;
        Assert.Equal(skinId.level2, skinDataHolder.Equipped.id);
        Assert.Equal(skinId.level2, Permanent.skinSelection.load<skinPermanentData>().lastEquipped);
        Assert.Empty(Driver.Errors);
    }
}
