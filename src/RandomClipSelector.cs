/*
 * Serializable holder of audio clips that returns one clip picked at random.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
[Serializable]
public class RandomClipSelector
{
    public List<AudioClip> clips = new List<AudioClip>();
    //randomly returns an extraction from clips
    public AudioClip Clip
    {
        get
        {
            // Each read draws again, so two reads can return different clips.
            return IXTANIX_Randomizer.RandomFromList<AudioClip>(clips);
        }
    }

}
