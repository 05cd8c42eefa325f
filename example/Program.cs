using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The player's part: PreLoader, gameScene, the start button, taps to jump over what comes on the middle
// lane (missing some, and none after two minutes), until game over; prints what happens.
public static class Program
{
    static readonly System.Random dice = new System.Random(7);
    static readonly Dictionary<GameObject, bool> noticed = new Dictionary<GameObject, bool>();
    static readonly SortedDictionary<int, int> placed = new SortedDictionary<int, int>();
    static int jumps, loaded, unloaded;

    public static int Main()
    {
        Driver.Quiet = true;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        bool over = false;
        On(eventChannels.menu, menuChannelEvents.gameStart, e => "start: the run begins");
        On(eventChannels.inGame, inGameChannelEvents.eliminateLane, e => "hit: a lane is lost, score " + scoreKeeper.instance.Score);
        On(eventChannels.inGame, inGameChannelEvents.trackedEventHappened, e => ((trackEventArg)e).trackType == trackKeeper.trackedEventType.warp ? "warp: " + AlleyDataHolder.currentLanes + " lanes" : null);
        On(eventChannels.inGame, inGameChannelEvents.fireBombTaken, e => "firebomb: the enemies burn");
        On(eventChannels.inGame, inGameChannelEvents.gameOver, e => { over = true; return "game over: score " + scoreKeeper.instance.Score; });
        bool spawned = false, jumping = false;
        On(eventChannels.inGame, inGameChannelEvents.spawnObstacles, e => { spawned = true; return null; });
        On(eventChannels.inGame, inGameChannelEvents.signalEndIsNear, e => { loaded++; return null; });
        On(eventChannels.inGame, inGameChannelEvents.laneSectionDestruction, e => { unloaded++; return null; });

        string scene = null;
        Driver.LoadFirst(LevelNames.PreLoader.ToString());
        Func<bool> step = () =>
        {
            Driver.Step();
            if (spawned) { spawned = false; CountPlaced(); }
            if (JumpExecutor.isJumping && !jumping) jumps++;
            jumping = JumpExecutor.isJumping;
            if (Application.loadedLevelName != scene) Console.WriteLine("scene: " + (scene = Application.loadedLevelName));
            return Driver.QuitRequested;
        };
        while (scene != LevelNames.gameScene.ToString() && Time.frameCount < 600) step();
        for (int i = 0; i < 60; i++) step();
        Driver.Press(Driver.Find("StartButton").GetComponent<Button>());

        Vector2 middle = new Vector2(Screen.width / 2, Screen.height / 2);
        int held = 0;
        for (int frame = 1; !over && frame < 180 * 60; frame++)
        {
            if (held > 0 && --held == 0) Driver.MouseUp(middle);
            else if (held == 0 && frame % 2 == 0 && frame < 120 * 60 && WantsJump()) { Driver.MouseDown(middle); held = 27; }
            if (step()) break;
            if (frame % 600 == 0) Console.WriteLine("t " + frame / 60 + "s: score " + scoreKeeper.instance.Score + ", lanes " + AlleyDataHolder.currentLanes + ", kills " + trackKeeper.instance.Kills
                + ", jumps " + jumps + ", sections loaded " + loaded + " / unloaded " + unloaded + ", obstacles placed by lane " + string.Join(" ", placed.Select(p => p.Key + ":" + p.Value)));
        }
        for (int i = 0; i < 120; i++) step();
        ScoreData saved = ExtendPermanent.load<ScoreData>(Permanent.ScoreData);
        Console.WriteLine(saved == null ? "nothing saved" : "saved: XP " + saved.totalXP + ", best score " + saved.bestScore + " in " + ExtendPermanent.getPersistentFilePath(Permanent.ScoreData.ToString()));
        foreach (Exception e in Driver.Errors) Console.WriteLine("error: " + e);
        return over && Driver.Errors.Count == 0 ? 0 : 1;
    }

    static void On(eventChannels channel, Enum id, Func<eventArgExtend, string> say)
    {
        eventHandlerManager.AddListener(channel, id, (o, e) => { string s = say(e); if (s != null) Console.WriteLine(s); });
    }

    /// <summary>Jump for an enemy on the ground or a pick-up just ahead on the middle lane, never into an
    /// enemy up there; each one is noticed or missed once.</summary>
    static bool WantsJump()
    {
        LaneAnimator mid = Driver.FindAll<LaneAnimator>().Find(l => AlleyDataHolder.laneExists(l.gameObject) && AlleyDataHolder.isMidLane(l.gameObject));
        if (mid == null) return false;
        bool jump = false;
        foreach (BoxCollider c in Driver.FindAll<BoxCollider>())
        {
            if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
            Vector3 p = c.transform.position + c.center - mid.transform.position;
            bool enemy = c.GetComponent<OnHitDestroyLane>() != null, bonus = c.GetComponent<pickBonusManager>() != null;
            if (!(enemy || bonus) || p.y < 0f || p.y > 6f || p.x < -1f) continue;
            if (p.x > 6f) noticed.Remove(c.gameObject);
            else if (enemy && p.y > 2f) return false;
            else if (p.x > 2.5f && p.x < 4.5f && Notice(c.gameObject)) jump = true;
        }
        return jump;
    }

    /// <summary>Counts, by lane position, the obstacles and pick-ups placed at the spawn point this frame.</summary>
    static void CountPlaced()
    {
        foreach (LaneAnimator lane in Driver.FindAll<LaneAnimator>())
        {
            if (!AlleyDataHolder.laneExists(lane.gameObject)) continue;
            int pos = AlleyDataHolder.getIntendedPos(lane.gameObject), n;
            placed.TryGetValue(pos, out n);
            foreach (Transform t in Driver.FindAll<Transform>())
                if ((t.GetComponent<EnemyDeathManager>() != null || t.GetComponent<pickBonusManager>() != null) && Mathf.Abs(t.position.x - Scenes.SectionLength) < 0.01f && Mathf.Abs(t.position.y - lane.transform.position.y - 1f) < 3f) n++;
            placed[pos] = n;
        }
    }

    static bool Notice(GameObject g)
    {
        bool seen;
        if (!noticed.TryGetValue(g, out seen)) noticed[g] = seen = dice.NextDouble() < 0.92;
        return seen;
    }
}
