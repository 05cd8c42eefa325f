// Stand-in for the LightningBolt visual-effect component: it draws nothing.
using UnityEngine;

public class LightningBolt : MonoBehaviour
{
}
