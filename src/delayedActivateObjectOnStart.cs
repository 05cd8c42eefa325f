/*
 * Waits the set delay after Start, then activates the assigned object.
 */
using System.Collections;
using UnityEngine;

public class delayedActivateObjectOnStart : MonoBehaviour
{
    public GameObject toActivate;

    [SerializeField]
    private float delay;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        toActivate.SetActive(true);
    }
}
