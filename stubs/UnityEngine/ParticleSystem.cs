// Stand-in for UnityEngine's ParticleSystem (legacy Unity 5 members): keeps its play and emission settings.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [SerializeField] bool m_EnableEmission = true;
        [SerializeField] float m_EmissionRate = 10f;
        [SerializeField] float m_StartSpeed = 5f;
        [SerializeField] float m_StartLifetime = 5f;
        [System.NonSerialized] bool playing;

        public bool enableEmission { get { return m_EnableEmission; } set { m_EnableEmission = value; } }
        public float emissionRate { get { return m_EmissionRate; } set { m_EmissionRate = value; } }
        public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
        public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }
        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
        /// <summary>
        /// Empty body: Unity spawns count particles at once, but here nothing is emitted.
        /// </summary>
        public void Emit(int count) { }
    }
}
