// Stand-in for Unity's audio (the engine is not here): nothing is heard. A source "plays" for
// its clip's length (forever when looping); without a clip it does not play, as in Unity.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        float m_Volume = 1f;
        bool m_Started;
        float m_StartTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }

        // Clamped to [0, 1] as in Unity.
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = value < 0f ? 0f : value > 1f ? 1f : value; }
        }

        public bool isPlaying
        {
            get { return m_Started && clip != null && (loop || Time.time - m_StartTime < clip.length); }
        }

        public void Play()
        {
            m_Started = true;
            m_StartTime = Time.time;
        }

        public void Stop() { m_Started = false; }
    }
}
