/*
 * Asset describing one stage of obstacle patterns: its speed curve, how many patterns it lasts,
 * the lane target for warps and the patterns it can draw from.
 */
using UnityEngine;
using System.Collections.Generic;


public class ObstaclePatternContext : ScriptableObject {
	[Tooltip("SpeedTimer del contesto")]
	public bonusTimerCurve speedTimer;
	[Tooltip("Nome del pattern, serve per gli analytics, tienili tutti differenti")]
	public string NOME=string.Empty;
	[Tooltip("numero di pattern da spawnare prima di passare al context successivo")]
	public int ContextLenght=1;
	[Tooltip("numero di lane obiettivo, i warp possono spawnare solo se le lane correnti sono meno di questo")]
	public int laneTarget=1;
	[Tooltip("numero di pattern tra l'ultimo errore che porta a meno di laneTarget lane in gioco e il successivo warp")]
	public int warpDelay=1;

	public List<patternIdPatternDataCouple> patternIdPatternDataList = new List<patternIdPatternDataCouple>();


	/// <summary>
	/// Builds a new list holding clone() of each couple, in the same order, so callers can change
	/// the list itself without altering the asset's list.
	/// </summary>
	public List<patternIdPatternDataCouple> CloneList() {
		List<patternIdPatternDataCouple> res = new List<patternIdPatternDataCouple>();
		foreach (patternIdPatternDataCouple couple in patternIdPatternDataList) {
			res.Add(couple.clone());
		}
		return res;
	}

}
