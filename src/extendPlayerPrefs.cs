/*
 * Extension methods that use each PlayerPrefValues member's name as a PlayerPrefs key to read and
 * write floats, bools and strings. Bools are stored as the ints 1 and 0. The OrZero, OrFalse and
 * OrVoid variants check HasKey first and return a default when the key is absent.
 */
using UnityEngine;

 public static class extendPlayerPrefs
{
	public const int trueVal  = 1;
	public const int falseVal = 0;
	
	public static float GetFloat(this PlayerPrefValues key)
	{
		// The key is the enum name, so renaming a member leaves its stored value under the old
		// key.
		return PlayerPrefs.GetFloat(key.ToString());
	}
	
	public static float GetFloatOrZero(this PlayerPrefValues key)
	{
		if (key.HasKey())
		{
			return PlayerPrefs.GetFloat(key.ToString());
		}
		
		return 0f;
	}

	public static void SetFloat(this PlayerPrefValues key, float value)
	{
		PlayerPrefs.SetFloat(key.ToString(), value);
	}

	public static bool GetBool(this PlayerPrefValues key)
	{
		// Any stored int other than 1 reads as false, so both 0 and 2 give false.
		return PlayerPrefs.GetInt(key.ToString()).Equals(trueVal);
	}
	
	public static bool GetBoolOrFalse(this PlayerPrefValues key)
	{
		if (key.HasKey())
		{
			return PlayerPrefs.GetInt(key.ToString()).Equals(trueVal);
		}
	
		return false;
	}

	public static void SetBool(this PlayerPrefValues key, bool value)
	{
		PlayerPrefs.SetInt(key.ToString(), value ? trueVal : falseVal);
	}
	
	public static string GetString(this PlayerPrefValues key)
	{
		return PlayerPrefs.GetString(key.ToString());
	}
	
	public static string GetStringOrVoid(this PlayerPrefValues key)
	{
		if (key.HasKey())
		{
			return PlayerPrefs.GetString(key.ToString());
		}

		return string.Empty;
	}
	
	public static void SetString(this PlayerPrefValues key, string val)
	{
		PlayerPrefs.SetString(key.ToString(), val);
	}

	public static bool HasKey(this PlayerPrefValues key)
	{
		return PlayerPrefs.HasKey(key.ToString());
	}

	public static void DeleteKey(this PlayerPrefValues key)
	{
		PlayerPrefs.DeleteKey(key.ToString());
	}
}
