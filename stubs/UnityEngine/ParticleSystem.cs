// Stand-in for UnityEngine's ParticleSystem (legacy Unity 5 members): keeps its play and emission settings and counts emitted particles.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [SerializeField] bool m_EnableEmission = true;
        [SerializeField] float m_EmissionRate = 10f;
        [SerializeField] float m_StartSpeed = 5f;
        [SerializeField] float m_StartLifetime = 5f;
        [System.NonSerialized] bool playing;
        [System.NonSerialized] int emitted;

        public bool enableEmission { get { return m_EnableEmission; } set { m_EnableEmission = value; } }
        public float emissionRate { get { return m_EmissionRate; } set { m_EmissionRate = value; } }
        public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
        public float startLifetime { get { return m_StartLifetime; } set { m_StartLifetime = value; } }
        public bool isPlaying { get { return playing; } }
        /// Particles emitted through Emit so far (the stand-in's own).
        public int emittedCount { get { return emitted; } }

        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Emit(int count) { emitted += count; }
    }
}
