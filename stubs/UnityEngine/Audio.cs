// Stand-in for the Unity engine (a host program, not rebuilt): audio clips, sources and the
// listener as plain holders of state. Nothing is heard; a source reports playing until its clip's
// length has passed (or until stopped, when it loops).
namespace UnityEngine
{
    /// <summary>
    /// Audio clips and sources keep only sizes and playback timing, and playback is timed against
    /// Time.time.
    /// </summary>
    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? samples / (float)frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }

    public class AudioBehaviour : Behaviour { }

    public class AudioSource : AudioBehaviour
    {
        bool m_Playing;
        float m_StartTime;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time
        {
            get { return m_Playing ? Time.time - m_StartTime : 0f; }
            set { m_StartTime = Time.time - value; }
        }
        public bool isPlaying
        {
            get
            {
                if (!m_Playing) return false;
                if (!loop && (clip == null || time >= clip.length / Mathf.Max(pitch, 0.0001f))) m_Playing = false;
                return m_Playing;
            }
        }

        void Awake()
        {
            if (playOnAwake && clip != null) Play();
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }
        public void Stop() { m_Playing = false; }
        /// <summary>
        /// After Pause, time reads 0 and Play starts again from 0, while Unity keeps the paused
        /// position in time and UnPause resumes from it.
        /// </summary>
        public void Pause() { m_Playing = false; }
        /// <summary>
        /// The clip is ignored here; Unity plays it once over the source's own clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
