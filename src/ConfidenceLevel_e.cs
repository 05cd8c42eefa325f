/*
 * Confidence levels as enum members; the leading underscore lets each name begin with digits.
 */
using UnityEngine;

public enum ConfidenceLevel_e{_60, _80, _90, _95, _98, _99, _998, _999};
