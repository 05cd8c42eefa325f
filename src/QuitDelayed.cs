/*
 * Quit passes Application.Quit and the delay in seconds to UniqueCoroutine.executeAfterTime, bound
 * to this component.
 */
using UnityEngine;

public class QuitDelayed : MonoBehaviour {

    [SerializeField]
    private float delay;

    public void Quit(){
       UniqueCoroutine. executeAfterTime(this ,()=>{  Application.Quit();},delay);
    }
}
