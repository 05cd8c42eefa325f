// Stand-in for UnityEngine's Camera: Camera.main and an orthographic projection between world and screen.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float aspect => (float)Screen.width / Screen.height;

        // First enabled camera on an active scene object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Behaviour b in Driver.behaviours)
                    if (b is Camera c && !c.destroyed && c.enabledF && c.go.tagF == "MainCamera" && c.go.activeInHierarchy && !c.go.IsAsset)
                        return c;
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3((p.x - c.x) / w * Screen.width + Screen.width / 2f, (p.y - c.y) / h * Screen.height + Screen.height / 2f, p.z - c.z);
        }
    }
}
