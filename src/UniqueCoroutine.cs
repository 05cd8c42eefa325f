using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Static helpers that run on a MonoBehaviour's coroutines. A coroutine started under a name
/// replaces a running one of the same name and can be stopped by that name; a finished one is
/// forgotten.
/// </summary>
public static class UniqueCoroutine
{
	public delegate bool delayCondition<T>(T param);

	private class namedCoroutine
	{
		public MonoBehaviour owner;
		public Coroutine routine;
	}

	private static Dictionary<string, namedCoroutine> running = new Dictionary<string, namedCoroutine>();

	/// <summary>
	/// The tag only groups related names (the id is what replaces and stops).
	/// </summary>
	public static void UCoroutine(MonoBehaviour owner, IEnumerator routine, string id, string tag = null)
	{
		StopUCoroutine(id);
		namedCoroutine entry = new namedCoroutine();
		entry.owner = owner;
		running[id] = entry;
		// The routine may run to its end inside StartCoroutine; then the entry is already gone.
		entry.routine = owner.StartCoroutine(forgetWhenDone(routine, id, entry));
	}

	public static void StopUCoroutine(string id)
	{
		namedCoroutine entry;
		if (running.TryGetValue(id, out entry))
		{
			running.Remove(id);
			if (entry.owner != null && entry.routine != null)
				entry.owner.StopCoroutine(entry.routine);
		}
	}

	private static IEnumerator forgetWhenDone(IEnumerator routine, string id, namedCoroutine entry)
	{
		while (routine.MoveNext())
			yield return routine.Current;
		namedCoroutine current;
		if (running.TryGetValue(id, out current) && current == entry)
			running.Remove(id);
	}

	public static void executeInNextFrame(MonoBehaviour owner, Action action)
	{
		owner.StartCoroutine(nextFrame(action));
	}

	private static IEnumerator nextFrame(Action action)
	{
		yield return null;
		action();
	}

	public static void executeAfterTime(MonoBehaviour owner, Action action, float seconds)
	{
		owner.StartCoroutine(afterTime(action, seconds));
	}

	private static IEnumerator afterTime(Action action, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		action();
	}

	/// <summary>
	/// Runs action once a frame, starting now, as long as condition holds.
	/// </summary>
	public static void doUntil(MonoBehaviour owner, Action action, Func<bool> condition)
	{
		owner.StartCoroutine(whileTrue(action, condition));
	}

	/// <summary>
	/// Like doUntil, registered under id: a new one with the same id replaces it, and
	/// StopUCoroutine(id) stops it.
	/// </summary>
	public static void interruptibleDoUntil(MonoBehaviour owner, Action action, Func<bool> condition, string id)
	{
		UCoroutine(owner, whileTrue(action, condition), id);
	}

	private static IEnumerator whileTrue(Action action, Func<bool> condition)
	{
		while (condition())
		{
			action();
			yield return null;
		}
	}

	/// <summary>
	/// Calls action(actionArg) once condition(conditionArg) holds, checking every frame from now.
	/// </summary>
	public static void executeAfterCondition<T1, T2>(MonoBehaviour owner, Action<T1> action, T1 actionArg, delayCondition<T2> condition, T2 conditionArg)
	{
		owner.StartCoroutine(afterCondition(action, actionArg, condition, conditionArg));
	}

	private static IEnumerator afterCondition<T1, T2>(Action<T1> action, T1 actionArg, delayCondition<T2> condition, T2 conditionArg)
	{
		while (!condition(conditionArg))
			yield return null;
		action(actionArg);
	}

	/// <summary>
	/// Calls forEach on the items one by one, interval seconds apart, then andThen after another
	/// interval. It works on a copy, so andThen may clear the list; andThen never runs before this
	/// call returns.
	/// </summary>
	public static void episodicForeachAndThen<T>(MonoBehaviour owner, Action<T> forEach, List<T> items, float interval, Action andThen)
	{
		owner.StartCoroutine(episodicForeach(forEach, new List<T>(items), interval, andThen));
	}

	private static IEnumerator episodicForeach<T>(Action<T> forEach, List<T> items, float interval, Action andThen)
	{
		foreach (T item in items)
		{
			yield return new WaitForSeconds(interval);
			forEach(item);
		}
		yield return new WaitForSeconds(interval);
		andThen();
	}
}
