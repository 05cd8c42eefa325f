// Stand-in for UnityEngine's Light: keeps its intensity.
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        [SerializeField] float m_Intensity = 1f;
        public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
    }
}
