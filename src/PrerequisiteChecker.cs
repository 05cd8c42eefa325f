/*
 * Waits through UniqueCoroutine until PoolManager.instance exists, then activates the assigned
 * object.
 */
using UnityEngine;

public class PrerequisiteChecker : MonoBehaviour {
	public GameObject toActivate;
    static UniqueCoroutine.delayCondition<int> vo;

    public void Awake()
    {
		UniqueCoroutine.executeAfterCondition<int,int>(this, n=> toActivate.SetActive(true),1, m=>PoolManager.instance != null,1);
       
	}
}
