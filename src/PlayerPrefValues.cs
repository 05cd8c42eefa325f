/*
 * Enum with two members, testVal1 and testVal2, and nothing else.
 */
using UnityEngine;

public enum PlayerPrefValues{testVal1, testVal2};
