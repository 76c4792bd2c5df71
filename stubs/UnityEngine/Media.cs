// Stand-in for Unity's sound, particles and animation, with nothing heard or shown: an AudioSource
// knows what it is playing, a ParticleSystem whether it plays, an Animator which state it was told.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		readonly List<(AudioClip clip, double end)> shots = new List<(AudioClip clip, double end)>();

		// The clip plays until Stop.
		public void Play() => playing = clip != null;

		public void Stop() => playing = false;

		// One-shots play over each other and over the clip, each for its length.
		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) shots.Add((oneShot, Player.time + oneShot.length));
		}

		public bool isPlaying => playing;

		public IEnumerable<AudioClip> OneShots => shots.Where(s => s.end > Player.time).Select(s => s.clip);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		public string state { get; private set; }

		public void Play(string stateName) => state = stateName;
	}
}
