/*
 * Prints eight draws from the no-repeat randomizer to check its memory and starvation rules.
 */
using UnityEngine;

public class IxtanixTester : MonoBehaviour {
    public System.Collections.Generic.Dictionary<string, float> values;
    // Use this for initialization

    /// <summary>
    /// test norepeat function
    /// </summary>
	void Start ()
    {
        IXTANIX_Randomizer.initializeNoRepeat(mortacci.tua, 5, 0.99f);
        for (int i = 0; i < 8;i++)
        {
            // Max repetitions 0 rejects any value within 0.99 of the last five kept; once three
            // stored values all lie away from 0, 0 is returned.
            float result = IXTANIX_Randomizer.norepeatRandomRange(numericDistributions.linear , 1, 9, mortacci.tua, 1, 1, 1,
                ConfidenceLevel_e._999, Direction_e.Right,
                0, true, 0, 3, false);
            Debug.Log("result: "+ result);
        }
    }		
}
