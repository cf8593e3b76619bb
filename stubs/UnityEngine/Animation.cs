// A plain stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// Keeps which clip plays; Play stops the others, as in one layer.
	public class Animation : Behaviour
	{
		string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) { return playing == name; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}
	}
}
