/*
 * Keys for persisted data groups; skinDataHolder saves and loads skinSelection through
 * ExtendPermanent.
 */
using UnityEngine;

public enum Permanent{soundOptions, skinSelection, ScoreData};
