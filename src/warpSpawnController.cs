/*
 * Stays active only when ObstacleDataHolder currently authorizes a warp spawn.
 */
using UnityEngine;

public class warpSpawnController : MonoBehaviour {
	
	public void OnEnable()
	{
		this.gameObject.SetActive(ObstacleDataHolder.isWarpSpawnAuthorized());
	}
}
