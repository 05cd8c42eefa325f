/*
 * Serializable settings and score holders: both volumes default to 0.8, while XP and best score
 * start at zero.
 */
using UnityEngine;

[System.Serializable]
public class soundOptions{    
	public float effectsVolume = .8f;
	public float musicVolume = .8f;
}

[System.Serializable]
public class ScoreData{
	public int totalXP;
	public int bestScore;
}
