using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Small static helpers shared by the scripts.
/// </summary>
public static class UtilityMods
{
	/// <summary>
	/// Parses the enum member of that name; throws if there is none.
	/// </summary>
	public static T ToEnum<T>(string value)
	{
		return (T)Enum.Parse(typeof(T), value);
	}

	/// <summary>
	/// Local position, rotation and scale back to identity.
	/// </summary>
	public static void Clear(Transform t)
	{
		ResetRototraslation(t);
		t.localScale = Vector3.one;
	}

	/// <summary>
	/// Local position and rotation back to identity; scale is kept.
	/// </summary>
	public static void ResetRototraslation(Transform t)
	{
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Where value lies between min (0) and max (1); not clamped.
	/// </summary>
	public static float normalized(float value, float min, float max)
	{
		return (value - min) / (max - min);
	}

	/// <summary>
	/// Time of the curve's last key.
	/// </summary>
	public static float duration(AnimationCurve curve)
	{
		return curve[curve.length - 1].time;
	}

	/// <summary>
	/// Value of the curve's last key.
	/// </summary>
	public static float lastValue(AnimationCurve curve)
	{
		return curve[curve.length - 1].value;
	}

	/// <summary>
	/// Logs prefix and the object. A collection is logged item by item: on one line, or with
	/// onePerLine one line per item with its index.
	/// </summary>
	public static void printObjectInLog<T>(T toPrint, string prefix, bool onePerLine = false)
	{
		IEnumerable items = toPrint as IEnumerable;
		if (items == null || toPrint is string)
		{
			Debug.Log(prefix + " " + toPrint);
			return;
		}
		List<string> texts = new List<string>();
		foreach (object item in items)
			texts.Add(item == null ? "null" : item.ToString());
		if (onePerLine)
		{
			for (int i = 0; i < texts.Count; i++)
				Debug.Log(prefix + " [" + i + "] " + texts[i]);
		}
		else
			Debug.Log(prefix + " " + string.Join(", ", texts.ToArray()));
	}

	public static void PrintToLog(Dictionary<string, object> dict, string prefix)
	{
		foreach (KeyValuePair<string, object> pair in dict)
			Debug.Log(prefix + " " + pair.Key + " = " + pair.Value);
	}
}
