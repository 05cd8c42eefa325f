/*
 * Rebuilds the lane multiplier label every frame as one asterisk per current lane. It is white for
 * up to 2 lanes, yellow for 3 or 4 and red above 4, so 3 lanes give a yellow "***".
 */
using UnityEngine;


    public class LaneMultiplierGUIManager : MonoBehaviour
    {
        [SerializeField]
        private UnityEngine.UI.Text MultiplierText;


        private void Update()
        {
            MultiplierText.text = string.Empty;
            for (var i = 0; i < AlleyDataHolder.currentLanes; i++)
            {
                MultiplierText.text += "*";
            }

            MultiplierText.color = Color.white;
            if (AlleyDataHolder.currentLanes > 4)
            {
                MultiplierText.color = Color.red;
            }
            else if (AlleyDataHolder.currentLanes > 2)
            {
                MultiplierText.color = Color.yellow;
            }
        }
    }
