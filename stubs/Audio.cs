/*
 * A plain stand-in for Unity's engine: clips and audio sources. Nothing is heard; a source keeps
 * whether it plays, its volume and the clips played once on it.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public float volume = 1;
		// host
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);
	}
}
