// Stand-in for the Everyplay screen-recorder plugin: not supported here, nothing records.
using UnityEngine;

public class Everyplay : MonoBehaviour
{
    public static bool IsSupported() { return false; }
}
