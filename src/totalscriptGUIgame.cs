/*
 * Shows six lifetime statistics from an assigned trackKeeper as text, written once in Start and
 * not refreshed afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class totalscriptGUIgame : MonoBehaviour {
    [SerializeField]
    private Text totalDistanceText;
    [SerializeField]
    private Text deathsText;
    [SerializeField]
    private Text warpsText;
    [SerializeField]
    private Text killsText;
    [SerializeField]
    private Text maxLanesAtOnceText;
    [SerializeField]
    private Text maxPassAtOnceText;
    [SerializeField]
    private trackKeeper source;


    /// <summary>
    /// source must be assigned in the inspector; each value is copied as plain ToString text.
    /// </summary>
    void Start() {
        totalDistanceText.text = source.TotalDistance.ToString();
        deathsText.text = source.Deaths.ToString();
        warpsText.text = source.Warps.ToString();
        killsText.text = source.Kills.ToString();
        maxLanesAtOnceText.text = source.MaxLanesAtOnce.ToString();
        maxPassAtOnceText.text = source.MaxPassAtOnce.ToString();
    }

}
