/*
 * Deactivates its own GameObject a set delay after the chosen event fires, and listens for that
 * event only while the component is enabled.
 */
using UnityEngine;

public class DelayedDisableOnEvent : MonoBehaviour{

    [SerializeField]
    private EventPicker pickEvent;
    [SerializeField]
    private float delay;
    private void OnEnable()
    {
        eventHandlerManager.AddListener(pickEvent.channel, pickEvent.Selected, delayedDisable);
    }
    public void delayedDisable(object o, eventArgExtend e)
    {
        // Deactivating the object triggers OnDisable, which removes this listener again.
        UniqueCoroutine.executeAfterTime(this, () => { gameObject.SetActive(false); }, delay);
    }

    private void OnDisable()
    {
        eventHandlerManager.RemoveListener(pickEvent.channel, pickEvent.Selected, delayedDisable);
    }
}
