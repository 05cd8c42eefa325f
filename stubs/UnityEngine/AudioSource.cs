// Stand-in for UnityEngine's AudioSource and AudioClip: a source plays its clip until the clip's length has passed (Time.time), unless it loops.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        /// A placeholder clip of the given length in seconds.
        public static AudioClip Create(string name, float length)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            c.length = length;
            return c;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] bool m_Loop;
        // Play state is not copied by Instantiate.
        [System.NonSerialized] bool playing;
        [System.NonSerialized] float startTime;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        public bool isPlaying
        {
            get { return playing && m_Clip != null && (m_Loop || Time.time - startTime < m_Clip.length); }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop() { playing = false; }
    }
}
