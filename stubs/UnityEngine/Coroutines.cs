// Stand-in for UnityEngine's coroutines: Coroutine, WaitForSeconds, WaitForEndOfFrame, and the driver's runner for them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal object wait;
        internal int frame;
        internal double until;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static partial class Driver
    {
        internal static readonly List<Coroutine> routines = new List<Coroutine>();

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("Coroutine routine is null"); return null; }
            if (owner.destroyed || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in routines) if (ReferenceEquals(c.owner, owner)) c.done = true;
        }

        // Runs the routine to its next yield and records what it waits for.
        static void Advance(Coroutine c)
        {
            object cur;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                cur = c.routine.Current;
            }
            catch (Exception e) { c.done = true; Fail(e, c.owner.GetType().Name + " coroutine"); return; }
            c.frame = Time.frameCount;
            c.wait = cur;
            if (cur is WaitForSeconds w) c.until = Time.timeD + w.seconds;
            else if (cur is IEnumerator nested) c.wait = StartRoutine(c.owner, nested);
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || c.frame >= Time.frameCount) return false;
            if (c.wait is WaitForSeconds) return Time.timeD >= c.until - 1e-7;
            if (c.wait is Coroutine n) return n.done;
            return true;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (Ready(c, endOfFrame)) Advance(c);
            }
            routines.RemoveAll(c => c.done);
        }
    }
}
