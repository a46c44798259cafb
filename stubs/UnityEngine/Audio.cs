// Stand-in for the Unity engine: AudioClip, AudioSource and AudioListener (silent: clips are blank placeholders).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float time;

		public void Play() { time = 0f; }

		public void Stop() {}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}
}
