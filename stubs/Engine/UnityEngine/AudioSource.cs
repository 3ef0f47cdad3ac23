// Stand-in for UnityEngine.AudioSource (Unity engine): keeps what a source plays and for how long;
// no sound device is driven.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        float endTime;
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }

        public void Play()
        {
            playing = clip != null;
            endTime = Time.time + (clip != null ? clip.length : 0f);
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
        }
    }
}
