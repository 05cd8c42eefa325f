/*
 * Plays a sequence of UI cross-fades in which each segment has its own duration and sound. On
 * Awake, segments configured in the inspector are indexed by their fader. The base SequenceFader
 * then asks this class for the element list, the wait after each element and the fade step. The
 * fade step also plays the segment's sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VideoFader : SequenceFader {
    [SerializeField]
    private PlaySound source;
	public List<SegmentData> Segments = new List<SegmentData>();
	public Dictionary<UICrossFader, SegmentData> VideoSegments = new Dictionary<UICrossFader, SegmentData>();

	/// <summary>
	/// Two segments sharing the same fader make Add throw, because dictionary keys must be unique.
	/// </summary>
	void Awake(){
		foreach(SegmentData seg in Segments){
			VideoSegments.Add(seg.Fader, seg);
		}
	}

    protected override WaitForSeconds waitTime(List<SequenceElementData>.Enumerator enu) {
        // The lookup goes through the current element's fader, so every element must come from
        // Segments or the indexer throws.
        return new WaitForSeconds(VideoSegments[enu.Current.Fader].duration);
    }

    protected override SequenceElementData[] populateList() {
        return Segments.ToArray();
    }

    protected override void executeFadeOperation(UICrossFader last, List<SequenceElementData>.Enumerator enu) {
        Debug.Log("VideoFader| executeFadeOperation on enu:" + VideoSegments[enu.Current.Fader].audio);
        base.executeFadeOperation(last, enu);
        // The segment's sound starts only after the base fade operation has been invoked.
        source.setSoundAndPlay(VideoSegments[enu.Current.Fader].audio);
    }

    public override void onSequenceEndCallback() {
        return;
	}

    [Serializable]
	public class SegmentData : SequenceElementData {
		public float duration;
        public PlaySound.availableSounds audio;
	}
}
