/*
 * Assembles gameScene in code and finally hands over to GameGui for the interface. GameScene sets
 * up the camera, its zoom targets, the PoolManager fed by Pools(), the World with its lane slots
 * and AlleyDataHolder, and the first lane. Row builds one complete lane. It runs twice: for the
 * live first lane (first = true) and for the pooled LaneRow prefab (first = false), so a new lane
 * is a copy of the same structure. Pools builds the other prefabs inactive with Section, Enemy,
 * Bonus and Effect, and lists them with their pool box and warm-up count. Contexts, Ctx and P turn
 * short letter strings into the obstacle pattern grids ObstacleDataHolder walks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Couple = BidimensionalArray_ObstaclePosEnum.posEnumPoolCouple;

// gameScene: the camera and its zoom, the lane slots, the first lane with its player, the pool with its
// prefabs, the obstacle pattern contexts, input, the sky, then the GUI (GameGui).
// Lanes are stacked in y, LaneSpacing apart; sections scroll along x toward the player at x 0.
public static partial class Scenes
{
    /// <summary>
    /// Row and Section read these. LaneSpacing separates the slots in y, SectionLength is a lane
    /// section's length and the generator's obstacle distance, and BgLength is a background
    /// module's length.
    /// </summary>
    public const float LaneSpacing = 10f, SectionLength = 40f, BgLength = 20f;

    static void GameScene()
    {
        Camera cam = Obj("Main Camera").AddComponent<Camera>();
        cam.gameObject.tag = "MainCamera";
        cam.orthographic = true;
        // The starting size of 20 and the position match the first zoom target made below.
        cam.orthographicSize = 20f;
        cam.transform.position = new Vector3(15f, 2f, -20f);
        ZoomAnimator zoom = Obj("Zoom").AddComponent<ZoomAnimator>();
        zoom.gameObject.AddComponent<ZoomChecker>();
        // There is one target per zoom level, named after its enum value. Level i sits at x 15 +
        // 5i with camera size 20 + 10i; for i = 2 that gives x 25 and size 40.
        for (int i = 0; i < 3; i++)
        {
            Transform t = Obj("Zoom" + (AlleyDataHolder.zoomLevel)i, zoom.transform).transform;
            t.position = new Vector3(15f + 5f * i, 2f, -20f);
            zoom.positions.Add(new ZoomAnimator.ZoomLevelTransfomrCouple { zoom = (AlleyDataHolder.zoomLevel)i, target = t, cameraSize = 20f + 10f * i });
        }
        zoom.interpolationSpeed = 1f;

        PoolManager pool = Obj("PoolManager").AddComponent<PoolManager>();
        // The converter built by Pools() carries every prefab with its pool type, box and warm-up
        // count.
        Set(pool, "converter", Pools());
        // The cap (5 x 20) holds every section of seven lanes: a box returned above it is destroyed
        // with the obstacles still on it.
        Set(pool, "poolBlockNum", 20);

        // The world trembles when a lane goes; it holds the lane slots and the lanes.
        GameObject world = Obj("World");
        trembleOnLaneDestroyed tremble = world.AddComponent<trembleOnLaneDestroyed>();
        Set(tremble, "trembleMovement", new timerCurve(0.5f, 0f, 0f, Curve(0, 0, 0.2f, 0.6f, 0.4f, -0.6f, 0.6f, 0.3f, 1, 0), false, "tremble"));
        Set(tremble, "slowMotionTimeScaleFactor", new timerCurve(0.5f, 0f, 0f, Curve(0, 0.3f, 1, 1), false, "slow motion"));
        AlleyDataHolder alley = Obj("AlleyDataHolder", world.transform).AddComponent<AlleyDataHolder>();
        // Seven slots, ids -3 to 3, sit at y = id × 10, from -30 to 30; Slot0 is at the world's
        // origin.
        for (int id = -3; id <= 3; id++)
        {
            Transform slot = Obj("Slot" + id, world.transform).transform;
            slot.localPosition = new Vector3(0f, id * LaneSpacing, 0f);
            alley.lanesSlots.Add(new AlleyDataHolder.laneSlotPositnion { slot = slot, id = id });
        }
        alley.speedByLaneNum = new AlleyDataHolder.rangedSpeedValue[7];
        // Entry i holds 5 × i, from 0 at index 0 up to 30 at index 6.
        for (int i = 0; i < 7; i++) alley.speedByLaneNum[i] = new AlleyDataHolder.rangedSpeedValue { value = 5f * i };
        alley.linearXPIncrement = 0.2f;
        alley.speedTimer = new bonusTimerCurve(60f, 0f, 0f, Curve(0, 1, 1, 1.3f), false, "speed", false, 0.3f, 0f);
        alley.obstacleFrequencyTimer = new timerCurve(60f, 0f, 0f, Curve(0, 1, 1, 1), false, "frequency");
        alley.obstacleDistanceTimer = new timerCurve(60f, 0f, 0f, Curve(0, 1, 1, 1), false, "distance");
        BalanceChecker balance = Obj("Lanes", world.transform).AddComponent<BalanceChecker>();
        // GameGui's debug toggle later changes immunity on this same component through
        // setDebugImmunity.
        balance.debugNoNewLanesImmunity = false;
        GameObject lane = Obj("Lane", balance.transform);
        // The first lane is a child of the BalanceChecker object. Passing true starts it in norm
        // status and marks its player as the first.
        Row(lane, true);
        alley.baseRowObject = lane;
        // intendedPos 0 is the same id given to Slot0 above.
        alley.baseRowData = new AlleyDataHolder.RowMetaData { intendedPos = 0 };

        ObstacleDataHolder obstacles = Obj("ObstacleDataHolder").AddComponent<ObstacleDataHolder>();
        obstacles.contextList = Contexts();
        // ObstacleDataHolder gets 0.7 and 1.4 as its minimum and maximum obstacle interval.
        obstacles.minObstacleInterval = 0.7f;
        obstacles.maxObstacleInterval = 1.4f;
        Set(obstacles, "fireBombDuration", 5f);

        Obj("InputManager").AddComponent<InputManager>();
        Obj("DebugInput").AddComponent<testInput>();
        // GameGui's recap statistics read this trackKeeper.
        Obj("TrackKeeper").AddComponent<trackKeeper>();

        GameObject sky = Obj("Sky");
        sky.AddComponent<SkyGeneralManager>();
        MeshRenderer skyRenderer = sky.AddComponent<MeshRenderer>();
        skyRenderer.material = Mat("sky");
        SkyManager skyManager = sky.AddComponent<SkyManager>();
        Set(skyManager, "rend", skyRenderer);
        // The names are both the SkyManager field and the particle object's name, and each field
        // gets the particle system's GameObject.
        foreach (string part in new[] { "cloud1", "cloud2", "cloud3", "stars" }) Set(skyManager, part, PS(part, sky.transform).gameObject);

        // The developer's frame recorder, switched on by hand.
        Obj("ScreenshotMovie").AddComponent<ScreenshotMovie>().gameObject.SetActive(false);

        // The GUI is built last because its Driver.Find lookups need the camera, BalanceChecker
        // and trackKeeper made above.
        GameGui();
    }

    /// <summary>A whole lane: LaneAnimator on the root (the lane AlleyDataHolder knows), the player,
    /// the lane base that moves and fills the sections, the section remover behind the player.</summary>
    static void Row(GameObject row, bool first)
    {
        AudioSource death = Src(row, "laneDeath"), birth = Src(row, "laneBirth");
        LaneAnimator anim = row.AddComponent<LaneAnimator>();
        // The live first lane starts in norm; pooled copies start in entry.
        anim.status = first ? LaneAnimator.rowStatus.norm : LaneAnimator.rowStatus.entry;
        anim.interpolationSpeed = 2f;
        anim.scaleEffectIntro = Curve(0, 0, 0.5f, 1);
        anim.SiparioDisplacement = new Vector3(-20f, 0f, -1f);
        GameObject sipario = Obj("Sipario", row.transform);
        // The curtain object starts inactive. Its particle effect is told to follow it, and
        // LaneAnimator holds its transform and displacement.
        sipario.SetActive(false);
        anim.Sipario = sipario.transform;
        GameObject siparioFx = Obj("SiparioFx", row.transform);
        siparioFx.AddComponent<ParticleSystem>();
        Set(siparioFx.AddComponent<siparioParticleManager>(), "pointToFollow", sipario);
        rowParticleEffectManager rowFx = Obj("RowFx", row.transform).AddComponent<rowParticleEffectManager>();
        foreach (string fx in new[] { "introPartSys", "outroPartSys", "dayPartSys", "nightPartSys" }) Set(rowFx, fx, PS(fx, rowFx.transform));
        Set(anim, "particleManager", rowFx);
        Set(anim, "eliminationEffect", death);
        Set(anim, "creationEffect", birth);

        // The player: Body (child 0) is the hit box tagged Player that jumps; the skin model goes under it.
        GameObject player = Obj("Player", row.transform);
        // The player stands 8 units behind the lane origin in x.
        player.transform.localPosition = new Vector3(-8f, 0f, 0f);
        GameObject body = Obj("Body", player.transform);
        // The box centre at 0.75 with height 1.5 puts its bottom at the body's origin. Unlike
        // Box's trigger default, it is then made solid.
        BoxCollider hitBox = Box(body, new Vector3(0f, 0.75f, 0f), new Vector3(1f, 1.5f, 1f), "Player");
        hitBox.isTrigger = false;
        playIntroAnimation intro = player.AddComponent<playIntroAnimation>();
        intro.introDuration = 1f;
        intro.xPosition = Curve(0, -8, 1, 0);
        intro.IsFirstPlayer = first;
        PlayerManager pm = player.AddComponent<PlayerManager>();
        pm.laneRoot = row;
        pm.hitBox = hitBox;
        pm.skinLocalRot = new Vector3(0f, 90f, 0f);
        pm.skinLocalScale = Vector3.one;
        JumpExecutor jump = player.AddComponent<JumpExecutor>();
        // JumpExecutor moves the Body child, so the hit box and the attack reach parented to it
        // rise with the jump.
        jump.physicalPlayer = body.transform;
        jump.startJump = Curve(0, 0, 0.25f, 3);
        jump.stall = Curve(0, 3, 0.2f, 3);
        jump.endJump = Curve(0, 3, 0.3f, 0);
        GameObject reach = Obj("AttackReach", body.transform);
        // The reach is centred 1.5 ahead of the body and is 2 long, covering x 0.5 to 2.5 relative
        // to the body. It is a trigger with no tag.
        Box(reach, new Vector3(1.5f, 0.75f, 0f), new Vector3(2f, 1.5f, 1f), null);
        Set(reach.AddComponent<onHitPlayAttack>(), "manager", pm);

        GameObject laneBase = Obj("LaneBase", row.transform);
        ObstacleMover mover = laneBase.AddComponent<ObstacleMover>();
        mover.player = player.transform;
        ObstacleGenerator generator = laneBase.AddComponent<ObstacleGenerator>();
        // The generator holds the root of the lane it belongs to as laneToDestroy.
        generator.laneToDestroy = row;
        generator.baseHeight = 0f;
        generator.obstacleDistance = SectionLength;
        LaneManager lm = laneBase.AddComponent<LaneManager>();
        Set(lm, "mover", mover);
        Set(lm, "generator", generator);
        Set(lm, "baseStartPos", new Vector3(-SectionLength, 0f, 0f));
        // Both start positions come to -40: -SectionLength for the base and -2 × BgLength for the
        // background.
        lm.bgStartPos = new Vector3(-2 * BgLength, 0f, 0f);
        lm.baseLenght = SectionLength;
        lm.bgLenght = BgLength;

        playerParticleManager ppm = Obj("PlayerFx", player.transform).AddComponent<playerParticleManager>();
        foreach (string fx in new[] { "intro", "trail", "jumpStart", "jumpEnd", "death", "attack" }) Set(ppm, fx, PS(fx, ppm.transform));
        Set(ppm, "manager", pm);
        Set(ppm, "om", mover);
        GameObject voice = Obj("PlayerAudio", player.transform);
        // The AudioSource is added with no clip, on the same object as PlayerAudioManager, whose
        // clips are set below.
        Src(voice, null);
        PlayerAudioManager pam = voice.AddComponent<PlayerAudioManager>();
        Set(pam, "intro", Clip("playerIntro"));
        Set(pam, "jumpStart", Clips("jump"));
        Set(pam, "jumpEnd", Clip("land"));
        Set(pam, "death", Clips("playerDeath"));
        Set(pam, "attack", Clips("playerAttack"));
        Set(pam, "manager", pm);

        GameObject remover = Obj("SectionRemover", row.transform);
        // At x -30 the remover sits 22 units behind the player. Its box matches the size and
        // SignalCollider tag of a section's signal box.
        remover.transform.localPosition = new Vector3(-30f, 0f, 0f);
        Box(remover, new Vector3(0f, 2.5f, 0f), new Vector3(1f, 8f, 4f), Tags.SignalCollider.ToString());
        remover.AddComponent<BaseLaneSignalDestruction>();

        // The lane's own score ("+1"), shown once the player runs, placed by zoom.
        GameObject scoreCanvas = Obj("LaneScore", row.transform);
        // The lane score canvas starts inactive and is handed to laneScoreGenerator along with its
        // text and the reference player.
        scoreCanvas.SetActive(false);
        scoreCanvas.AddComponent<Canvas>();
        scoreCanvas.AddComponent<setCamera>();
        Set(scoreCanvas.AddComponent<OnLaneScoreGuiManager>(), "interpolation", new InterpolationHelper { duration = 1f });
        laneScoreGenerator lsg = row.AddComponent<laneScoreGenerator>();
        Set(lsg, "referencePlayer", player);
        Set(lsg, "scoreText", WorldText("LaneScoreText", scoreCanvas.transform));
        Set(lsg, "scoreCanvas", scoreCanvas);
        Set(lsg, "clickLength", 1f);
    }

    // ---- the pool and its prefabs (inactive assets: a copy wakes when the pool hands it out) ----

    static Pools2Prefabs Pools()
    {
        GameObject box = Driver.Prefab("PoolBox");
        // Every pool type except rowPrefab uses this box; rowPrefab gets RowPoolBox (see Add
        // below).
        box.AddComponent<BasicPoolIntegration>();
        GameObject rowBox = Driver.Prefab("RowPoolBox");
        rowBox.AddComponent<RowPoolingIntegration>();
        MaterialDictionary looks = ScriptableObject.CreateInstance<MaterialDictionary>();
        float[] distances = { 300f, 1500f, 1e9f };
        // Each tier gets two sprites and a transition sprite. For i = 0 these are bg0a, bg0b and
        // bg0to1, with threshold 300; the last threshold, 1e9, is far beyond the others.
        for (int i = 0; i < 3; i++)
            looks.bgMaterialList.Add(new bgDistanceCouple { material = new List<Sprite> { BlankSprite("bg" + i + "a"), BlankSprite("bg" + i + "b") }, trashold = distances[i], transition = BlankSprite("bg" + i + "to" + (i + 1)) });
        // These two effects are shared by all three enemies.
        GameObject deathFx = Effect("DeathFx"), attackFx = Effect("AttackFx");
        GameObject popup = Pre("EnemyScorePopup");
        popupInitializer pi = popup.AddComponent<popupInitializer>();
        Set(pi, "ScorePopupAnimator", popup.AddComponent<Animator>());
        Set(pi, "score", WorldText("Score", popup.transform));
        // The tutorial popup is given to every enemy's TutorialPopupManager.
        GameObject tutorial = Driver.Prefab("TutorialPopup");
        WorldText("TutorialText", tutorial.transform);

        GameObject rowPrefab = Pre("LaneRow");
        // Passing false makes every pooled lane start in entry status.
        Row(rowPrefab, false);
        GameObject warp = Bonus<OnHitAddLane>("Warp", scoreKeeper.scoreIncreaseType.warp);
        warp.AddComponent<warpSpawnController>();
        Obj("Bolt", warp.transform).AddComponent<LightningBolt>();
        GameObject star = Bonus<OnHitActivateMarioStar>("MarioStar", scoreKeeper.scoreIncreaseType.noScoreNeeded);
        star.AddComponent<skinSpecificPickableSpawnController>().requiredSkin = skinId.level6;
        GameObject bomb = Bonus<fireBombSignalOnPick>("FireBomb", scoreKeeper.scoreIncreaseType.noScoreNeeded);
        // The firebomb's Explosion child is what the pick-up activates.
        bomb.GetComponent<fireBombSignalOnPick>().objectToActivate = Obj("Explosion", bomb.transform);
        GameObject glow = Obj("Glow", bomb.transform);
        glow.AddComponent<MeshRenderer>().material = Mat("firebomb");
        glow.AddComponent<fireBombSkinManager>().colorChangeSpeed = 1f;
        GameObject shield = Bonus<shieldPick>("Shield", scoreKeeper.scoreIncreaseType.noScoreNeeded);
        shield.AddComponent<skinSpecificPickableSpawnController>().requiredSkin = skinId.level8; // shieldPick re-arms the demonic skin

        // The lamp is the prop that Section lists in its internal and external prop pools.
        GameObject lamp = Pre("Lamp");
        Animator lampAnim = lamp.AddComponent<Animator>();
        Box(lamp, new Vector3(0f, 2f, -3f), new Vector3(1f, 4f, 8f), null);
        lampada_OnShow_manager show = lamp.AddComponent<lampada_OnShow_manager>();
        Set(show, "anim", lampAnim);
        Set(show, "light", lamp.AddComponent<Light>());
        Set(show, "animC", Curve(0, 0, 0.5f, 1, 1, 0));
        Set(show, "startingDelay", 0.5f);
        Set(show, "lightChengeSpeed", 1f);
        Set(show, "lightChangeAmpitude", 0.5f);
        Set(show, "lightChangeSize", 1f);
        Set(lamp.AddComponent<lampada_hit_manager>(), "anim", lampAnim);

        Pools2Prefabs p = ScriptableObject.CreateInstance<Pools2Prefabs>();
        p.poolList = new List<PoolObjectData>();
        // Only Pool.rowPrefab gets the row box. The last argument is the number of copies the pool
        // prepares in advance.
        void Add(Pool type, GameObject prefab, int warmup) => p.poolList.Add(new PoolObjectData { type = type, prefab = prefab, box = type == Pool.rowPrefab ? rowBox : box, warmupToLoad = warmup });
        Add(Pool.baseCouple, Section(false, looks), 10);
        Add(Pool.bgModule, Section(true, looks), 10);
        Add(Pool.rowPrefab, rowPrefab, 1);
        Add(Pool.enemyScorePopup, popup, 10);
        // Enemy1's hit box spans y 0 to 1.2 and enemy3's spans 2.2 to 4.0; only enemy2 is stomped.
        Add(Pool.enemy1, Enemy("Enemy1", 0.6f, 1.2f, false, deathFx, attackFx, tutorial), 5);
        Add(Pool.enemy2, Enemy("Enemy2", 0.6f, 1.2f, true, deathFx, attackFx, tutorial), 5);
        Add(Pool.enemy3, Enemy("Enemy3", 3.1f, 1.8f, false, deathFx, attackFx, tutorial), 5);
        Add(Pool.warp, warp, 2);
        Add(Pool.mariostar, star, 2);
        Add(Pool.firebomb, bomb, 2);
        Add(Pool.shield, shield, 2);
        Add(Pool.prop, lamp, 3);
        return p;
    }

    static GameObject Pre(string name)
    {
        GameObject go = Driver.Prefab(name);
        // Prefabs are deactivated before components are added, so nothing on them runs until a
        // copy is activated.
        go.SetActive(false);
        return go;
    }

    /// <summary>A lane section (floor: Floor, Base tagged LaneBase, EndIsNear; GetChild(2) is the signal)
    /// or a background module (Backdrop, BgEndIsNear, BgBase tagged Background; GetChild(1) is the signal).</summary>
    static GameObject Section(bool bg, MaterialDictionary looks)
    {
        // A lane section is 40 long and a background module is 20.
        float length = bg ? BgLength : SectionLength;
        GameObject s = Pre(bg ? "BgModule" : "BaseCouple");
        GameObject look = Obj(bg ? "Backdrop" : "Floor", s.transform);
        SpriteRenderer sr = look.AddComponent<SpriteRenderer>();
        backgroundProgressionManager bp = bg ? look.AddComponent<randomBgManager>() : look.AddComponent<backgroundProgressionManager>();
        // Creation order sets the child indices: look 0, first 1, second 2. The two names swap
        // roles, so the signal is child 2 in a lane section and child 1 in a background module.
        GameObject first = Obj(bg ? "BgEndIsNear" : "Base", s.transform), second = Obj(bg ? "BgBase" : "EndIsNear", s.transform);
        GameObject signal = bg ? first : second, end = bg ? second : first;
        // The end marker is placed one module length out and tagged; the signal box stays at the
        // module's start.
        end.transform.localPosition = new Vector3(length, 0f, 0f);
        Box(end, Vector3.zero, Vector3.one, (bg ? Tags.Background : Tags.LaneBase).ToString());
        Box(signal, new Vector3(0f, 2.5f, 0f), new Vector3(1f, 8f, 4f), Tags.SignalCollider.ToString());
        if (bg) signal.AddComponent<bgEndIsNearSignal>(); else signal.AddComponent<signalEndIsNear>();
        bp.matDict = looks;
        Set(bp, "rend", sr);
        Set(bp, "objectToReactivate", signal);
        Set(bp, "ToReactivate", signal.GetComponent<Collider>());
        Set(bp, "trasholdList", new float[3]);
        // The offset is half the module length: 20 for sections and 10 for backgrounds.
        Set(bp, "backgroundElementOffset", new Vector3(length / 2, 0f, 3f));
        Set(bp, "internalEnvironmentProps", new[] { Pool.prop });
        Set(bp, "externalEnvironmentProps", new[] { Pool.prop });
        // Background modules never add props; lane sections have a 0.3 chance.
        Set(bp, "randomPropChance", bg ? 0f : 0.3f);
        if (!bg)
        {
            GameObject flag = Obj("Flag", s.transform);
            Material m = Mat("flagLane");
            MeshRenderer mr = flag.AddComponent<MeshRenderer>();
            mr.material = m;
            flag_manager fm = flag.AddComponent<flag_manager>();
            Set(fm, "laneMeshRenderer", mr);
            // The flag's renderer and matToCompare share the same material object, m.
            Set(fm, "matToCompare", m);
            GameObject banner = Obj("Banner", flag.transform);
            banner.SetActive(false);
            Set(fm, "objectToDisable", banner);
        }
        return s;
    }

    /// <summary>An enemy: enemy1 (down) and enemy3 (up, its hit box raised) kill the lane they touch and
    /// score when passed (OnPassIncreaseScore); enemy2 is stomped for the score (OnHitIncreaseScore).</summary>
    static GameObject Enemy(string name, float hitY, float hitHeight, bool stomp, GameObject deathFx, GameObject attackFx, GameObject tutorial)
    {
        GameObject e = Pre(name);
        Src(e, null);
        // For a stomped enemy, the Obstacle-tagged box on the root is also its surpass collider.
        // Otherwise a tall untagged box, 5 high and 2 deep, marks the pass.
        BoxCollider pass = stomp ? Box(e, new Vector3(0f, hitY, 0f), new Vector3(1f, hitHeight, 1f), Tags.Obstacle.ToString())
                                 : Box(e, new Vector3(0f, 2.5f, 0f), new Vector3(1f, 5f, 2f), null);
        GameObject model = Obj("Model", e.transform);
        Animator anim = model.AddComponent<Animator>();
        SkinnedMeshRenderer look = model.AddComponent<SkinnedMeshRenderer>();
        look.material = Mat(name);
        // The cast gives the ternary one result type.
        EnemyDeathManager dm = stomp ? (EnemyDeathManager)e.AddComponent<OnHitIncreaseScore>() : e.AddComponent<OnPassIncreaseScore>();
        Set(dm, "deathParticleEffect", deathFx);
        Set(dm, "positionToSpawnDeathEffect", model.transform);
        Set(dm, "deathSound", Clips("enemyDeath"));
        Set(dm, "ScorePopupOffset", new Vector3(0f, 3f, 0f));
        Set(dm, "surpassCollider", pass);
        Set(dm, "auraNormal", Obj("Aura", e.transform));
        Set(dm, "auraEnd", PS("AuraEnd", e.transform));
        if (stomp)
        {
            enemy2LocalAnimManager am = model.AddComponent<enemy2LocalAnimManager>();
            Set(am, "OPIS", dm);
            Set(am, "anim", anim);
        }
        else
        {
            GameObject hit = Obj("Hit", e.transform);
            AudioSource hitAudio = Src(hit, null);
            BoxCollider hitBox = Box(hit, new Vector3(0f, hitY, 0f), new Vector3(1f, hitHeight, 1f), Tags.Obstacle.ToString());
            OnHitDestroyLane hd = hit.AddComponent<OnHitDestroyLane>();
            Set(hd, "scoreScript", dm);
            Set(hd, "attackSound", Clips("enemyAttack"));
            Set(hd, "audioSource", hitAudio);
            GameObject reach = Obj("AttackReach", e.transform);
            // The reach is centred 2 units toward the player and spans x -3 to -1, against the hit
            // box's -0.5 to 0.5, so it is met before the hit box.
            BoxCollider reachBox = Box(reach, new Vector3(-2f, hitY, 0f), new Vector3(2f, hitHeight, 1f), null);
            OnHitStartAttack sa = reach.AddComponent<OnHitStartAttack>();
            Set(sa, "attackParticleEffect", attackFx);
            Set(sa, "positionToSpawnAttackEffect", reach.transform);
            Set(dm, "attackCollider", hitBox);
            Set(dm, "attackAnimCollider", reachBox);
            enemyLocalAnimManager am = model.AddComponent<enemyLocalAnimManager>();
            Set(am, "OHDL", sa);
            Set(am, "OPIS", dm);
            Set(am, "anim", anim);
            nemico1MaterialManager looks = model.AddComponent<nemico1MaterialManager>();
            Set(looks, "skmr", look);
            // This assigns mat1 to mat5 from the materials named like Enemy1_look1 to
            // Enemy1_look5.
            for (int i = 1; i <= 5; i++) Set(looks, "mat" + i, Mat(name + "_look" + i));
        }
        TutorialPopupManager tp = e.AddComponent<TutorialPopupManager>();
        Set(tp, "PopupToShow", tutorial);
        Set(tp, "popupOffset", new Vector3(0f, 4f, 0f));
        return e;
    }

    /// <summary>A pick-up, its box at the player's jump height once placed up.</summary>
    static GameObject Bonus<T>(string name, scoreKeeper.scoreIncreaseType score) where T : pickBonusManager
    {
        GameObject b = Pre(name);
        Src(b, null);
        // The box matches the player body's centre of 0.75 and height of 1.5.
        Box(b, new Vector3(0f, 0.75f, 0f), new Vector3(1f, 1.5f, 1f), null);
        GameObject idle = Obj("Idle", b.transform);
        T p = b.AddComponent<T>();
        Set(p, "onHitEffects", PS("PickFx", b.transform));
        Set(p, "defaultLoopedSound", Clip(name + "Loop"));
        Set(p, "activationSound", Clip(name + "Pick"));
        Set(p, "idleAnimGO", idle);
        Set(p, "scoreType", score);
        return b;
    }

    /// <summary>A particle effect that removes itself; child 1 is the fire EnemyDeathManager lowers.</summary>
    static GameObject Effect(string name)
    {
        GameObject fx = Driver.Prefab(name);
        fx.AddComponent<TimedDestroy>().delay = 1f;
        // Smoke is created before Fire so that Fire is child 1.
        PS("Smoke", fx.transform);
        PS("Fire", fx.transform);
        return fx;
    }

    // ---- obstacle patterns ----

    /// <summary>The contexts walked in order (the first three are the tutorial, skipped past level1);
    /// the last one repeats. Letters: a enemy1, b enemy2 (down); c enemy3, w warp, s mariostar,
    /// f firebomb, h shield (up); T enemy1 with a tutorial popup; . nothing.</summary>
    static List<ObstaclePatternContext> Contexts()
    {
        // Each Ctx call passes a name, a context length, a lane target, a warp delay and its
        // patterns.
        return new List<ObstaclePatternContext>
        {
            Ctx("tutorial_jump", 1, 1, 1, P(ObstaclePatterns.easy1, 1, "T...a...a..."), P(ObstaclePatterns.easy2, 1, "a..b...a..b.")),
            Ctx("tutorial_duck", 1, 2, 1, P(ObstaclePatterns.easy3, 1, "c...c..a..."), P(ObstaclePatterns.warp, 2, "..w...a...")),
            Ctx("tutorial_lanes", 2, 3, 1, P(ObstaclePatterns.easy4, 1, "a..c..b..a..", "c..a..b..c.."), P(ObstaclePatterns.warp, 2, "a..w..c..w..")),
            Ctx("city", 4, 5, 2, P(ObstaclePatterns.normal1, 2, "a..c..a..b..", "c..a..b..a.."), P(ObstaclePatterns.warp, 1, "..w..a..w..", "..w..c..w.."),
                P(ObstaclePatterns.firebomb, 0.5f, "a.a.f.a.a...", "c.a.f.b.a..."), P(ObstaclePatterns.shield, 0.5f, "c..h..a..", "a..h..c.."), P(ObstaclePatterns.mariostar, 0.5f, "a..s..c..")),
            Ctx("outskirts", 6, 7, 2, P(ObstaclePatterns.hard1, 2, "a.c.a.c.b.", "c.a.c.a.b."), P(ObstaclePatterns.normal2, 2, "a..a..c..c..", "c..c..a..a.."),
                P(ObstaclePatterns.warp, 1, "a.w.c.w..", "c.w.a.w.."), P(ObstaclePatterns.reward1, 0.5f, "b.b.b.h.b.b."))
        };
    }

    static ObstaclePatternContext Ctx(string name, int length, int laneTarget, int warpDelay, params patternIdPatternDataCouple[] patterns)
    {
        ObstaclePatternContext c = ScriptableObject.CreateInstance<ObstaclePatternContext>();
        c.NOME = name;
        c.ContextLenght = length;
        c.laneTarget = laneTarget;
        c.warpDelay = warpDelay;
        // The speed timer is named after the context, for example "city speed".
        c.speedTimer = new bonusTimerCurve(60f, 0f, 0f, Curve(0, 1, 1, 1.3f), false, name + " speed", false, 0.3f, 0f);
        c.patternIdPatternDataList.AddRange(patterns);
        return c;
    }

    /// <summary>A pattern: one string for every lane row, or two alternating row by row.</summary>
    static patternIdPatternDataCouple P(ObstaclePatterns id, float probability, params string[] rows)
    {
        ObstaclePatternSegment s = ScriptableObject.CreateInstance<ObstaclePatternSegment>();
        // Every string must be at least as long as the first, because the column count comes from
        // the first string.
        s.cols = rows[0].Length;
        s.dataEnum = new BidimensionalArray_ObstaclePosEnum(s.rows, s.cols);
        for (int r = 0; r < s.rows; r++)
            for (int c = 0; c < s.cols; c++)
            {
                // With two strings, rows 0, 2, 4 read the first and rows 1, 3 read the second.
                char ch = rows[r % rows.Length][c];
                Couple cell = new Couple();
                // A letter outside the list, such as '.', gives -1 and leaves the cell empty. 'c'
                // gives 2, which selects enemy3, an up obstacle stored in itemUp.
                int kind = "abcwsfhT".IndexOf(ch);
                if (kind >= 0)
                {
                    Pool item = new[] { Pool.enemy1, Pool.enemy2, Pool.enemy3, Pool.warp, Pool.mariostar, Pool.firebomb, Pool.shield, Pool.enemy1 }[kind];
                    cell.position = item == Pool.enemy1 || item == Pool.enemy2 ? obstaclePosEnum.down : obstaclePosEnum.up;
                    // The cast keeps the Pool value's number, so the chosen item must have the
                    // same number in downObstacles or upObstacles.
                    if (cell.position == obstaclePosEnum.down) cell.itemDown = (downObstacles)item; else cell.itemUp = (upObstacles)item;
                    // 'T' becomes enemy1 and also carries the tutorial key "tutorial_jump".
                    if (ch == 'T') cell.tutorial = "tutorial_jump";
                }
                s.dataEnum.rows[r].row[c] = cell;
            }
        // The probability timer is named after the pattern id.
        return new patternIdPatternDataCouple { patternId = id, probability = probability, Pattern = s, probabilityFactor = new timerCurve(30f, 0f, 0f, Curve(0, 1, 1, 1), false, id + " probability") };
    }

    // ---- small builders ----

    static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, string tag)
    {
        BoxCollider b = go.AddComponent<BoxCollider>();
        // Every box starts as a trigger; callers such as Row make it solid afterwards.
        b.isTrigger = true;
        b.center = center;
        b.size = size;
        // The tag goes on the whole GameObject, and a null tag leaves it unchanged.
        if (tag != null) go.tag = tag;
        return b;
    }

    static ParticleSystem PS(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<ParticleSystem>();
    }

    static AudioSource Src(GameObject go, string clip)
    {
        AudioSource a = go.AddComponent<AudioSource>();
        // Without a clip name the source has no clip; its manager supplies the sound.
        if (clip != null) a.clip = Clip(clip);
        return a;
    }

    static RandomClipSelector Clips(string name)
    {
        RandomClipSelector r = new RandomClipSelector();
        // The selector always gets exactly two clips, named with the suffixes 1 and 2.
        r.clips.Add(Clip(name + "1"));
        r.clips.Add(Clip(name + "2"));
        return r;
    }

    /// <summary>A text in the world (not a tap target).</summary>
    static Text WorldText(string name, Transform parent)
    {
        Text t = UI(name, parent).AddComponent<Text>();
        // Like Txt, this text never catches taps.
        t.raycastTarget = false;
        return t;
    }
}
