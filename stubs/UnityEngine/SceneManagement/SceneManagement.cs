// Stand-in for the UnityEngine.SceneManagement namespace: the game imports it and uses none of its types (scenes load through Application.LoadLevel).
namespace UnityEngine.SceneManagement
{
    internal static class Placeholder { }
}
