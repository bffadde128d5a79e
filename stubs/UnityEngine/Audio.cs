// Stand-in for Unity's UnityEngine.AudioClip and AudioSource. Audio is a device that is not
// here: clips hold no samples and sources play nothing; they keep the values the game sets.
namespace UnityEngine
{
	/// <summary>
	/// A sound by name with its length in seconds.
	/// </summary>
	public class AudioClip : Object
	{
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public string name { get; }

		public float length { get; }
	}

	/// <summary>
	/// A player of one clip that plays nothing: it is never playing.
	/// </summary>
	public class AudioSource : Object
	{
		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		/// <summary>Playback position in seconds.</summary>
		public float time { get; set; }

		public bool loop { get; set; }

		public bool isPlaying
		{
			get { return false; }
		}

		public void Play()
		{
		}

		public void Stop()
		{
		}
	}
}
