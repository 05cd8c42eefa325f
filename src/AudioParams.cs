/*
 * Names two audio settings: music volume and effects volume.
 */
using UnityEngine;

public enum AudioParams{musicVolume, FXVolume};
