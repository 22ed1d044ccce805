// Stand-in for Unity's AudioSource and AudioListener: play state only, no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;

        // Last clip given to PlayOneShot / PlayClipAtPoint, for the host and tests.
        public AudioClip LastOneShot { get; private set; }
        public static AudioClip LastClipAtPoint { get; private set; }

        // Audio runs on unscaled time; a clip that is not looped stops at its end.
        float Elapsed => (Time.unscaledTime - startedAt) * System.Math.Abs(pitch);

        public bool isPlaying => playing && clip != null && (loop || Elapsed < clip.length);

        public float time => isPlaying ? (clip.length > 0f ? Elapsed % clip.length : 0f) : 0f;

        public void Play()
        {
            playing = clip != null;
            startedAt = Time.unscaledTime;
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale) => LastOneShot = clip;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayClipAtPoint(clip, position, 1f);

        // As Unity: a temporary "One shot audio" object that plays the clip and is destroyed when it ends.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            LastClipAtPoint = clip;
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Object.Destroy(go, clip.length);
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
