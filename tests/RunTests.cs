/*
 * Drives the game scene frame by frame through the Driver and Game helpers to check the run:
 * start, section streaming, obstacle spawning, jumping and scoring. Start seeds Unity's random
 * generator, resets the game, saves XP, best score and skin, and then boots. Play steps frames and
 * taps automatically whenever a ground enemy is about to reach the first lane. Jump records the
 * body height for each frame of a single jump. Record listens to spawnObstacles and captures what
 * each lane placed, and CheckTicks compares each capture with its pattern cell. The static held
 * counter carries over between Play calls, and only Start resets it. Each test ends by asserting
 * that Driver collected no errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

// The run in gameScene: start, endless lane, obstacles, jump, score.
public class RunTests
{
    /// <summary>
    /// Screen point that every automatic or measured jump tap presses; the tests rely on a press
    /// here reaching the jump input rather than a button.
    /// </summary>
    static readonly Vector2 Mid = new Vector2(960, 540);
    /// <summary>
    /// Frames left before Play releases its automatic press; zero means no press is down. It
    /// persists across Play calls, so a press still held when one Play ends is released during the
    /// next.
    /// </summary>
    static int held;

    // The previous runs left this XP, best score and skin; then the start button.
    static void Start(int xp = 0, int best = 0, skinId skin = skinId.level1, bool press = true, int seed = 2)
    {
        // Seeding first makes patterns and random choices repeat from run to run. Tests that pass
        // another seed, such as 14, depend on the run that seed produces.
        UnityEngine.Random.InitState(seed);
        held = 0;
        Game.Fresh();
        // Persistent data is written after the reset and before the boot, so the booted game
        // starts from these XP, best-score and skin values.
        ExtendPermanent.save(Permanent.ScoreData, new ScoreData { totalXP = xp, bestScore = best });
        ExtendPermanent.save(Permanent.skinSelection, new skinPermanentData { lastEquipped = skin });
        // With press false the game only boots to the menu, and the caller presses StartButton
        // itself after raising events on the idle scene.
        if (press) Game.StartRun(true); else Game.Boot(true);
    }

    /// <summary>
    /// The lane present from the start; other lanes are found by excluding this one.
    /// </summary>
    static GameObject Lane => AlleyDataHolder.instance.baseRowObject;
    static PlayerManager Player(GameObject lane) => lane.GetComponentInChildren<PlayerManager>();
    /// <summary>
    /// The player's hit box. Its local y is the jump height that the jump tests measure, and it is
    /// 0 on the ground.
    /// </summary>
    static Transform Body => Player(Lane).hitBox.transform;
    /// <summary>
    /// Broadcasts on the inGame channel with a null sender, reaching the same listeners as the
    /// game's own events.
    /// </summary>
    static void Raise(Enum id, eventArgExtend e) => eventHandlerManager.Broadcast(null, eventChannels.inGame, id, e);
    /// <summary>
    /// One score event of the given type; a single laneClick raises the score to 1 in
    /// StartButtonStartsEveryListener.
    /// </summary>
    static void Score(scoreKeeper.scoreIncreaseType t) => Raise(inGameChannelEvents.playerScoreIncrease, new scoreEventArg { scoreType = t });

    // Time passes; the player taps to jump over each ground enemy coming on the first lane.
    static void Play(float seconds, Action each = null, Func<bool> until = null)
    {
        // Runs seconds × 60 frames, so Play(14f) steps up to 840 frames. until is checked before
        // every frame, so Play stops as soon as it returns true, possibly without stepping at all.
        for (int f = (int)(seconds * 60); f > 0 && (until == null || !until()); f--)
        {
            // An automatic press lasts 12 steps: held is set to 12 and the release comes on the
            // 12th later iteration. Because this is an else-if, no new press can start on the
            // frame of a release or while a press is held.
            if (held > 0 && --held == 0) Driver.MouseUp(Mid);
            else if (held == 0 && EnemyAhead()) { Driver.MouseDown(Mid); held = 12; }
            Driver.Step();
            each?.Invoke();
        }
    }

    /// <summary>
    /// True when an enabled, active lane-destroying hit box sits low (collider centre y below 2),
    /// within 1 unit of the player's height and 1.5 to 3 units ahead. An enemy at dx 2.4 triggers a
    /// tap; one at dx 3.5 waits for a later frame.
    /// </summary>
    static bool EnemyAhead()
    {
        Vector3 p = Player(Lane).transform.position;
        foreach (OnHitDestroyLane h in Driver.FindAll<OnHitDestroyLane>())
        {
            BoxCollider b = h.GetComponent<BoxCollider>();
            float dx = h.transform.position.x - p.x;
            if (b.enabled && h.gameObject.activeInHierarchy && b.center.y < 2f && Math.Abs(h.transform.position.y - p.y) < 1f && dx > 1.5f && dx < 3f) return true;
        }
        return false;
    }

    // Frames from a tap held for the given seconds until the landing, with the body's height each frame.
    static List<float> Jump(float hold)
    {
        // Each entry is the body height after one frame, so the list length is the jump's airtime
        // in frames.
        List<float> heights = new List<float>();
        Driver.MouseDown(Mid);
        // At least three frames run before JumpExecutor.isJumping is checked, which gives the jump
        // time to begin. The loop then ends on landing or after 200 frames.
        for (int f = 0; f < 200 && (f < 3 || JumpExecutor.isJumping); f++)
        {
            // The release frame is hold × 60; Jump(1f) releases on frame 60. If the jump lands
            // first, this never fires, so the release after the loop is what frees the press.
            if (f == (int)(hold * 60)) Driver.MouseUp(Mid);
            Driver.Step();
            heights.Add(Body.localPosition.y);
        }
        // The unconditional release plus 0.2 s keeps one Jump's press from carrying into the next
        // measured jump.
        Driver.MouseUp(Mid);
        Driver.RunSeconds(0.2f);
        return heights;
    }

    // What each lane placed on a spawn tick: the cell of its row, the object at the spawn point, its height over the lane.
    class Tick { public string context; public BidimensionalArray_ObstaclePosEnum.posEnumPoolCouple cell; public GameObject got; public bool active, authorized; public float dy; public string popup; public Vector3 popupAt; }

    /// <summary>
    /// Subscribes for the duration of run only. The finally removes the listener even when run
    /// throws, so later tests do not keep collecting ticks.
    /// </summary>
    static List<Tick> Record(Action run)
    {
        List<Tick> ticks = new List<Tick>();
        gameEventHandler h = (o, e) =>
        {
            // On each spawn event, every lane that AlleyDataHolder reports as existing adds one
            // Tick; lanes it does not count are skipped.
            foreach (LaneAnimator lane in Driver.FindAll<LaneAnimator>().Where(l => AlleyDataHolder.laneExists(l.gameObject)))
            {
                float y = lane.transform.position.y;
                // The placed object is the first enemy or pick-up whose x equals
                // Scenes.SectionLength within 0.01 and whose y is within 3 of the lane's y + 1.
                GameObject got = Driver.FindAll<EnemyDeathManager>().Select(c => c.gameObject).Concat(Driver.FindAll<pickBonusManager>().Select(c => c.gameObject))
                    .FirstOrDefault(g => Mathf.Abs(g.transform.position.x - Scenes.SectionLength) < 0.01f && Mathf.Abs(g.transform.position.y - y - 1f) < 3f);
                TutorialPopupManager tp = got == null ? null : got.GetComponent<TutorialPopupManager>();
                // The tutorial popup is read from the manager's InstantiatedPopup member through
                // Scenes.Get; without a popup, the text and offset stay null and zero.
                GameObject popup = tp == null ? null : Scenes.Get<GameObject>(tp, "InstantiatedPopup");
                // The expected cell comes from the current pattern: row index intended lane
                // position + 3, column CurrentIndexInPattern. A lane at intended position 0 reads
                // rows[3].
                ticks.Add(new Tick
                {
                    context = ObstacleDataHolder.currentContextName,
                    cell = ObstacleDataHolder.instance.patternIdPatternDataDict[ObstacleDataHolder.currentPatternName].dataEnum.rows[AlleyDataHolder.getIntendedPos(lane.gameObject) + 3].row[ObstacleDataHolder.CurrentIndexInPattern],
                    got = got, active = got != null && got.activeSelf, authorized = ObstacleDataHolder.isWarpSpawnAuthorized(),
                    dy = got == null ? 0f : got.transform.position.y - y, popup = popup == null ? null : popup.GetComponentInChildren<Text>().text,
                    popupAt = popup == null ? Vector3.zero : popup.transform.position - got.transform.position
                });
            }
        };
        eventHandlerManager.AddListener(eventChannels.inGame, inGameChannelEvents.spawnObstacles, h);
        try { run(); }
        finally { eventHandlerManager.RemoveListener(eventChannels.inGame, inGameChannelEvents.spawnObstacles, h); }
        return ticks;
    }

    // Each tick placed its cell's obstacle (warps only when authorized), up pick-ups above the lane.
    static void CheckTicks(List<Tick> ticks)
    {
        foreach (Tick t in ticks)
        {
            // An empty cell must have placed nothing; every other cell must have placed an object.
            if (t.cell.position == obstaclePosEnum.none) { Assert.Null(t.got); continue; }
            Assert.NotNull(t.got);
            Pool item = t.cell.item;
            // The object's name must begin with the pool entry's name, ignoring case; Pool.enemy3
            // matches a name starting with "Enemy3".
            Assert.StartsWith(item.ToString(), t.got.name, StringComparison.OrdinalIgnoreCase);
            // The four pick-up kinds sit 2.4 above the lane, and everything else sits at lane
            // height, compared to 2 decimals.
            bool pickUp = item == Pool.warp || item == Pool.mariostar || item == Pool.firebomb || item == Pool.shield;
            Assert.Equal(pickUp ? 2.4f : 0f, t.dy, 2);
            // A non-warp item must always be active. A warp must be active exactly when spawning
            // warps was authorized on that tick.
            Assert.Equal(item != Pool.warp || t.authorized, t.active);
            // A tutorial string longer than one character requires the "Tap to jump!" popup;
            // otherwise no popup may exist.
            Assert.Equal(t.cell.tutorial.Length > 1 ? "Tap to jump!" : null, t.popup);
            // The popup must sit at offset (0, 4) from its object, with y rounded to 2 decimals.
            if (t.popup != null) Assert.Equal((0f, 4f), (t.popupAt.x, (float)Math.Round(t.popupAt.y, 2)));
        }
    }

    [Fact]
    public void StartButtonStartsEveryListener()
    {
        // Boots without pressing start, so the score and lane time changed on the idle scene can
        // be checked for a reset when start is pressed.
        Start(press: false);
        PlayerManager p = Player(Lane);
        AudioSource music = MusicManager.instance.GetComponent<AudioSource>();
        Score(scoreKeeper.scoreIncreaseType.laneClick);
        Raise(inGameChannelEvents.trackedEventHappened, new trackEventArg { trackType = trackKeeper.trackedEventType.playerDeath });
        Assert.Equal(1, scoreKeeper.instance.Score);
        Assert.True(trackKeeper.instance.AggregateLanesTimes[0] > 0f);
        Assert.Equal(PlayerManager.status.pregame, p.State);
        Assert.Equal(1f, AlleyDataHolder.instance.speedTimer.CurrentValue);

        // Pressing start clears the score and every lane time, starts the intro with the player
        // left of its run spot, swaps panels and music, and loads the first tutorial context.
        Game.Press("StartButton");
        Assert.Equal(0, scoreKeeper.instance.Score);
        Assert.All(trackKeeper.instance.AggregateLanesTimes, t => Assert.Equal(0f, t));
        Assert.Equal(PlayerManager.status.intro, p.State);
        Assert.True(p.transform.localPosition.x < 0f);
        Assert.True(Driver.Find("InGameGui").activeSelf);
        Assert.False(Driver.Find("RecapPanel").activeSelf);
        Assert.Equal("trackSoundsIntro", music.clip.name);
        Assert.True(music.isPlaying);
        Assert.Equal("tutorial_jump", ObstacleDataHolder.currentContextName);

        // By 1.5 s the intro has ended: gameStarted was sent with the saved skin and the player
        // runs at x 0.
        Driver.RunSeconds(1.5f);
        Assert.Contains(Analytics.Sent, e => e.name == "gameStarted" && e.data["skinId"].Equals(skinId.level1));
        Assert.Equal(PlayerManager.status.run, p.State);
        Assert.Equal(0f, p.transform.localPosition.x);
        Assert.Contains(Driver.FindAll<OnPassIncreaseScore>(), e => e.gameObject.activeInHierarchy);
        float speedFactor = AlleyDataHolder.instance.speedTimer.CurrentValue;
        Driver.RunSeconds(1.6f);
        // The speed timer must rise by 0.01 to 0.03 over 1.6 s of running.
        Assert.InRange(AlleyDataHolder.instance.speedTimer.CurrentValue - speedFactor, 0.01f, 0.03f);
        Assert.Equal("trackSounds1", music.clip.name);
        Assert.True(music.isPlaying);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void SectionsLoadAheadAndGoBackToThePoolBehind()
    {
        Start();
        ObstacleMover mover = Lane.GetComponentInChildren<ObstacleMover>();
        float X(GameObject s) => s.transform.localPosition.x;
        List<GameObject> prev = mover.toMove.ToList();
        int loads = 0, leaves = 0, props = 0;
        List<string> looks = new List<string>();
        // Every frame, each section new to the list must sit exactly one SectionLength past the
        // previous frontmost section. Each section that left must be inactive, parented under the
        // pool and emptied of props.
        Play(36f, () =>
        {
            foreach (GameObject s in mover.toMove.Except(prev))
            {
                loads++;
                Assert.Equal(prev.Max(X) + Scenes.SectionLength, X(s), 0);
                looks.Add(s.GetComponentInChildren<SpriteRenderer>().sprite.name);
                props += s.transform.GetChild(0).childCount;
            }
            foreach (GameObject s in prev.Except(mover.toMove))
            {
                leaves++;
                Assert.False(s.activeSelf);
                Assert.Same(PoolManager.instance.transform, s.transform.parent.parent);
                Assert.Equal(0, s.transform.GetChild(0).childCount);
            }
            // The front edge always stays beyond x 40, and between 2 and 5 sections move at once.
            Assert.True(mover.toMove.Max(X) + Scenes.SectionLength > 40f);
            Assert.InRange(mover.toMove.Count, 2, 5);
            prev = mover.toMove.ToList();
        });
        // Over 36 s there are 7 to 12 loads. Leaves may exceed loads by up to 3 because the
        // starting sections also leave.
        Assert.InRange(loads, 7, 12);
        Assert.InRange(leaves, loads, loads + 3);
        Assert.True(props > 0);
        // The floor sprites progress from bg0 through the transition sprite bg0to1 to bg1.
        Assert.StartsWith("bg0", looks[0]);
        Assert.Contains("bg0to1", looks);
        Assert.StartsWith("bg1", looks.Last());
        // Speed is 10 × speed timer × (1 + 0.2 × score / 1000); a timer of 1.1 with score 500
        // gives 10 × 1.1 × 1.1 = 12.1.
        Assert.Equal(10f * AlleyDataHolder.instance.speedTimer.CurrentValue * (1f + 0.2f * scoreKeeper.instance.Score / 1000f), mover.currentSpeed, 1);
        Assert.True(mover.currentSpeed > 11f);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void SignalLoadsOnceOnItsOwnLaneAndTheSectionBehindTakesItsObstaclesToThePool()
    {
        Start();
        Driver.RunSeconds(2.5f);
        // A second lane is added so its mover can show that a signal on the first lane loads
        // nothing there.
        BalanceChecker.instance.AddNewLane();
        Driver.RunSeconds(0.5f);
        ObstacleMover mover = Lane.GetComponentInChildren<ObstacleMover>();
        ObstacleMover other = Driver.FindAll<ObstacleMover>().First(m => m != mover && m.gameObject.activeInHierarchy);
        int count = mover.toMove.Count, otherCount = other.toMove.Count;
        GameObject front = mover.toMove.OrderBy(s => s.transform.localPosition.x).Last();
        List<GameObject> enemies = Driver.FindAll<EnemyDeathManager>().Where(e => e.transform.parent == front.transform).Select(e => e.gameObject).ToList();
        Assert.NotEmpty(enemies);
        signalEndIsNear signal = front.GetComponentInChildren<signalEndIsNear>();
        // Entering the signal trigger loads exactly one section, one SectionLength past the front
        // section.
        signal.OnTriggerEnter(Player(Lane).hitBox);
        Assert.Single(mover.toMove, s => Mathf.Abs(s.transform.localPosition.x - front.transform.localPosition.x - Scenes.SectionLength) < 0.1f);
        Assert.Equal(count + 1, mover.toMove.Count);
        Assert.Equal(otherCount, other.toMove.Count);

        // The lane's destruction trigger receives the collider of the front section's second
        // child, which returns the section and the enemies parented to it to the pool.
        Lane.GetComponentInChildren<BaseLaneSignalDestruction>().OnTriggerEnter(front.transform.GetChild(1).GetComponent<Collider>());
        Driver.RunSeconds(0.2f);
        Assert.DoesNotContain(front, mover.toMove);
        Assert.All(enemies.Append(front), g => { Assert.False(g.activeSelf); Assert.Same(PoolManager.instance.transform, g.transform.parent.parent); });
        // The pool's baseCouple entries must still link back to the returned section.
        Assert.Contains(PoolManager.instance.Pooled[Pool.baseCouple], b => b.linkedObj == front);
        Assert.Equal(otherCount, other.toMove.Count);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void BackgroundsChangeLaterForAHighBestScore()
    {
        // A best score of 60000 is the stored state under which the sprite distances checked below
        // hold.
        Start(best: 60000);
        // The third section's floor is driven directly through updateBg with distances instead of
        // by running.
        backgroundProgressionManager floor = Lane.GetComponentInChildren<ObstacleMover>().toMove[2].GetComponentInChildren<backgroundProgressionManager>();
        floor.updateBg(350f);
        Assert.StartsWith("bg0", floor.GetComponent<SpriteRenderer>().sprite.name);
        floor.updateBg(1990f);
        Assert.Equal("bg0to1", floor.GetComponent<SpriteRenderer>().sprite.name);
        floor.updateBg(2100f);
        Assert.StartsWith("bg1", floor.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void ObstaclesFollowTheTutorialPatterns()
    {
        Start();
        // Auto-played for 30 s; the three tutorial contexts must appear in this order and no
        // other.
        List<Tick> ticks = Record(() => Play(30f));
        Assert.Equal(new[] { "tutorial_jump", "tutorial_duck", "tutorial_lanes" }, ticks.Select(t => t.context).Distinct());
        Assert.True(ticks.Count > 20);
        Assert.Contains(ticks, t => t.popup != null);
        Assert.Contains(ticks, t => t.cell.position == obstaclePosEnum.up && t.cell.item == Pool.enemy3);
        CheckTicks(ticks);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void PastLevel1TheTutorialIsSkippedAndEveryLanePlacesItsRow()
    {
        // XP 1400 with the level6 skin skips the tutorial; seed 14 fixes which pick-ups this run
        // produces.
        Start(xp: 1400, skin: skinId.level6, seed: 14);
        // Immunity keeps all lanes alive, because RunSeconds plays without the automatic jumps.
        BalanceChecker.instance.setDebugImmunity(true);
        // Two extra lanes make every spawn tick record three rows.
        BalanceChecker.instance.AddNewLane();
        BalanceChecker.instance.AddNewLane();
        List<Tick> ticks = Record(() => Driver.RunSeconds(27f));
        Assert.All(ticks, t => Assert.Equal("city", t.context));
        Assert.Contains(ticks, t => t.active && t.cell.position == obstaclePosEnum.up && t.cell.item == Pool.mariostar);
        Assert.Contains(ticks, t => t.active && t.cell.position == obstaclePosEnum.up && t.cell.item == Pool.warp);
        Assert.Contains(ticks, t => t.cell.position == obstaclePosEnum.up && t.cell.item == Pool.enemy3);
        Assert.Contains(ticks, t => t.cell.position == obstaclePosEnum.down);
        CheckTicks(ticks);
        // With this skin, an allocated mariostar comes out active, unlike with level1 earlier in
        // the warp test.
        Assert.True(PoolManager.instance.Allocate(Pool.mariostar).activeSelf);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void WarpsSpawnOnlyWhenAuthorizedAndSkinPickUpsOnlyForTheirSkin()
    {
        Start();
        // Allocates an object, reads whether it came out active and deallocates it, so probing
        // leaves nothing in play.
        Func<Pool, bool> shown = kind => { GameObject g = PoolManager.instance.Allocate(kind); bool on = g.activeSelf; PoolManager.instance.Deallocate(g); return on; };
        Func<bool> warp = () => shown(Pool.warp);
        // The check compares the private globalPatternCounter, read through Scenes.Get, with n.
        Func<int, Func<bool>> patterns = n => () => Scenes.Get<int>(ObstacleDataHolder.instance, "globalPatternCounter") == n;
        Driver.Step();
        // Before any pattern starts, warps come out hidden, and so does mariostar with the level1
        // skin.
        Assert.False(warp());
        Assert.False(shown(Pool.mariostar));
        Play(20f, until: patterns(2));
        Assert.Equal("tutorial_duck", ObstacleDataHolder.currentContextName);
        // By pattern 2, in tutorial_duck, warps are allowed with one lane.
        Assert.True(warp());
        BalanceChecker.instance.AddNewLane();
        // A second lane disables warps. Removing it again does not restore them at pattern 3, only
        // at pattern 4.
        Assert.False(warp());
        GameObject added = Driver.FindAll<LaneAnimator>().First(l => AlleyDataHolder.laneExists(l.gameObject) && l.gameObject != Lane).gameObject;
        Raise(inGameChannelEvents.eliminateLane, new GOEventArg { gameObjectArg = added });
        Play(2f);
        Assert.Equal(1, AlleyDataHolder.currentLanes);
        Assert.False(warp());
        Play(20f, until: patterns(3));
        Assert.False(warp());
        Play(20f, until: patterns(4));
        Assert.True(warp());
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void TapJumps()
    {
        Start();
        // Runs 1.2 s so the intro ends before the tap.
        Driver.RunSeconds(1.2f);
        PlayerManager p = Player(Lane);
        Animator anim = p.GetComponentInChildren<playerLocalAnimManager>().GetComponent<Animator>();
        AudioSource voice = p.GetComponentInChildren<PlayerAudioManager>().GetComponent<AudioSource>();
        Transform fx = p.GetComponentInChildren<playerParticleManager>().transform;
        Assert.False(fx.FindChild("jumpStart").GetComponent<ParticleSystem>().isPlaying);
        // A 0.1 s tap starts the jump state, sound, start particles and animator flag.
        Game.Tap(0.1f);
        Assert.Equal(PlayerManager.status.jump, p.State);
        Assert.True(Body.localPosition.y > 0.5f);
        Assert.StartsWith("jump", voice.clip.name);
        Assert.True(voice.isPlaying);
        Assert.True(fx.FindChild("jumpStart").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(anim.GetBool("jumping"));
        // After 0.6 s the player has landed: it runs again at height 0 with the land sound and end
        // particles.
        Driver.RunSeconds(0.6f);
        Assert.Equal(PlayerManager.status.run, p.State);
        Assert.Equal(0f, Body.localPosition.y);
        Assert.Equal("land", voice.clip.name);
        Assert.True(fx.FindChild("jumpEnd").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(anim.GetBool("jumping"));
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void ATapOverAButtonOrHeldFromTheStartDoesNotJump()
    {
        Start();
        // A press held from before the run starts must not cause a jump once running begins.
        Driver.MouseDown(Mid);
        Driver.RunSeconds(1.5f);
        Assert.Equal(PlayerManager.status.run, Player(Lane).State);
        Driver.MouseUp(Mid);
        Driver.RunSeconds(0.2f);
        Assert.Equal(0f, Body.localPosition.y);
        // A point at 94 % width and 93 % height, over a button; neither a mouse press nor a touch
        // there may jump.
        Vector2 pause = new Vector2(0.94f * Screen.width, 0.93f * Screen.height);
        Driver.MouseDown(pause);
        Driver.RunSeconds(0.2f);
        Driver.MouseUp(pause);
        Driver.Touch(0, pause, TouchPhase.Began);
        Driver.Step();
        Driver.Touch(0, pause, TouchPhase.Stationary);
        Driver.Step();
        Driver.Touch(0, pause, TouchPhase.Ended);
        Driver.RunSeconds(0.2f);
        Assert.Equal(0f, Body.localPosition.y);
        Assert.Equal(PlayerManager.status.run, Player(Lane).State);
        // A touch at Mid does jump, so touch input reaches the jump as well.
        Driver.Touch(0, Mid, TouchPhase.Began);
        Driver.Step();
        Driver.Touch(0, Mid, TouchPhase.Ended);
        Driver.RunSeconds(0.1f);
        Assert.True(Body.localPosition.y > 0f);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void AHeldTapStallsLongerForLevel5AndJumpsRiseFasterWithScore()
    {
        Start();
        Driver.RunSeconds(1.2f);
        // A 0.1 s tap lasts 36 to 40 frames. A 1 s hold adds 11 to 13 frames and peaks at exactly
        // 3.
        List<float> tap = Jump(0.1f), hold = Jump(1f);
        // A thousand obstacle score events raise the score so that the fifth frame of a jump
        // climbs about twice as high.
        for (int i = 0; i < 1000; i++) Score(scoreKeeper.scoreIncreaseType.obstacle);
        List<float> fast = Jump(0.1f);
        // A second Start resets the scene, so the level5 jump is measured on a fresh run; its hold
        // adds 34 to 37 frames over the tap.
        Start(xp: 900, skin: skinId.level5);
        Driver.RunSeconds(1.2f);
        List<float> level5 = Jump(1f);
        Assert.InRange(tap.Count, 36, 40);
        Assert.InRange(hold.Count - tap.Count, 11, 13);
        Assert.InRange(level5.Count - tap.Count, 34, 37);
        Assert.Equal(3f, hold.Max());
        Assert.InRange(fast[4] / tap[4], 1.9f, 2.1f);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void ScoreGrowsWithLaneClicksAndKills()
    {
        Start();
        // Auto-played for 14 s: 2 to 4 kills at 5 points each, with the rest of the score being 12
        // or 13.
        Play(14f);
        int kills = trackKeeper.instance.Kills, score = scoreKeeper.instance.Score;
        Assert.InRange(kills, 2, 4);
        Assert.InRange(score - 5 * kills, 12, 13);
        // One more step lets the score text show the latest score.
        Driver.Step();
        Assert.Equal(scoreKeeper.instance.Score.ToString(), Driver.Find("ScoreText").GetComponent<Text>().text);
        Text stars = Driver.Find("LaneStars").GetComponent<Text>();
        // With one lane, the star text is a single white star.
        Assert.Equal("*", stars.text);
        Assert.Equal(Color.white, stars.color);
        Assert.True(Driver.Find("LaneScore").activeSelf);
        Assert.Equal("+1", Driver.Find("LaneScoreText").GetComponent<Text>().text);
        Assert.Contains(Driver.FindAll<popupInitializer>(), p => p.GetComponent<Animator>().WasTriggered("EnemyDead") && Scenes.Get<Text>(p, "score").text == "+5");
        Assert.Equal(1, trackKeeper.instance.MaxPassAtOnce);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void PassingTwoEnemiesInOneJumpCountsBoth()
    {
        Start();
        Driver.RunSeconds(1.2f);
        // Picks a section whose x lies between -40 and 0 to parent the two enemies to.
        Transform section = Lane.GetComponentInChildren<ObstacleMover>().toMove.First(s => Mathf.Abs(s.transform.position.x + 20f) < 20f).transform;
        // Enemies at x 3 and 4.2, both aimed at the first lane, are passed in one 0.4 s jump: two
        // kills, a pass of 2 at once, and no lane lost.
        foreach (float x in new[] { 3f, 4.2f })
        {
            GameObject e = PoolManager.instance.Allocate(Pool.enemy1);
            e.GetComponentInChildren<OnHitDestroyLane>().laneToDestroy = Lane;
            e.transform.parent = section;
            e.transform.position = new Vector3(x, 0f, 0f);
        }
        Jump(0.4f);
        Driver.Step();
        Assert.Equal(2, trackKeeper.instance.Kills);
        Assert.Equal(2, trackKeeper.instance.MaxPassAtOnce);
        Assert.Equal(1, AlleyDataHolder.currentLanes);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void WarpsScoreMoreFromFourLanesWithTheSkinsModifiersAndAreTracked()
    {
        // The level3 skin and 250 XP produce the per-warp gains checked below.
        Start(xp: 250, skin: skinId.level3);
        Driver.RunSeconds(1.2f);
        // Approximates when the run started, for comparing with the single-lane time.
        float started = Time.time - 1.2f;
        OnHitAddLane warp = PoolManager.instance.Allocate(Pool.warp).GetComponent<OnHitAddLane>();
        List<int> gains = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            int before = scoreKeeper.instance.Score;
            // Each warp hit adds a lane. The first two hits gain 11 each and the third and fourth
            // gain 220 each.
            warp.OnTriggerEnter(Player(Lane).hitBox);
            gains.Add(scoreKeeper.instance.Score - before);
        }
        Assert.Equal(new[] { 11, 11, 220, 220 }, gains);
        Assert.Equal(4, trackKeeper.instance.Warps);
        // Lane time 0 must equal the time since start to 1 decimal, measured right after the four
        // hits.
        Assert.Equal(Time.time - started, trackKeeper.instance.AggregateLanesTimes[0], 1);
        Driver.RunSeconds(2f);
        // After 2 s five lanes are in play at once, shown as five red stars. Removing one lane
        // leaves four yellow stars.
        Assert.Equal(5, trackKeeper.instance.MaxLanesAtOnce);
        Text stars = Driver.Find("LaneStars").GetComponent<Text>();
        Assert.Equal("*****", stars.text);
        Assert.Equal(Color.red, stars.color);
        GameObject added = Driver.FindAll<LaneAnimator>().First(l => AlleyDataHolder.laneExists(l.gameObject) && l.gameObject != Lane).gameObject;
        Raise(inGameChannelEvents.eliminateLane, new GOEventArg { gameObjectArg = added });
        Driver.RunSeconds(2f);
        Assert.True(trackKeeper.instance.TotalDistance > 10f);
        Assert.Equal("****", stars.text);
        Assert.Equal(Color.yellow, stars.color);
        Assert.Empty(Driver.Errors);
    }

    [Fact]
    public void TheBestScoreToastShowsOnceWhenABestAbove5IsPassed()
    {
        // With best 3, one obstacle score shows no toast.
        Start(best: 3);
        Score(scoreKeeper.scoreIncreaseType.obstacle);
        Driver.RunSeconds(0.5f);
        Assert.False(Driver.Find("BestToast").activeSelf);
        // With best 6, the toast stays hidden after the first obstacle score and shows after the
        // second. Once hidden by hand, it stays hidden for 1 s.
        Start(best: 6);
        Score(scoreKeeper.scoreIncreaseType.obstacle);
        Driver.RunSeconds(0.5f);
        GameObject toast = Driver.Find("BestToast");
        Assert.False(toast.activeSelf);
        Score(scoreKeeper.scoreIncreaseType.obstacle);
        Driver.Step();
        Assert.True(toast.activeSelf);
        toast.SetActive(false);
        Driver.RunSeconds(1f);
        Assert.False(toast.activeSelf);
        Assert.Empty(Driver.Errors);
    }
}
