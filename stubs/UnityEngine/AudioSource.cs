// A plain stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// No sound: keeps whether it plays. A clip plays until stopped or paused.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		// What PlayClipAtPoint was asked to play, for the host to read.
		public static List<AudioClip> playedAtPoint = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Play(ulong delay) { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { playedAtPoint.Add(clip); }
	}
}
