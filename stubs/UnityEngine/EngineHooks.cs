// A plain stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// The physics step and the parts' frame steps, called by EngineLoop.
	internal static class EngineHooks
	{
		// Pairs of colliders that overlapped at the last fixed step.
		static List<Collider[]> touching = new List<Collider[]>();

		internal static void FixedStep(float dt)
		{
			// Velocity alone moves bodies here; Unity also applies gravity by default.
			foreach (Rigidbody r in EngineLoop.All<Rigidbody>())
				r.transform.position += r.velocity * dt;

			List<Collider> live = Physics.Live(~0);
			List<Collider[]> now = new List<Collider[]>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live[i].gameObject != live[j].gameObject && Physics.Overlap(live[i], live[j]))
						now.Add(new Collider[] { live[i], live[j] });

			foreach (Collider[] p in touching)
				if (Find(now, p) < 0 && (p[0].isTrigger || p[1].isTrigger)) Send(p, "OnTriggerExit");
			foreach (Collider[] p in now) {
				bool was = Find(touching, p) >= 0;
				// Unlike Unity, trigger messages fire even when neither side has a Rigidbody.
				if (p[0].isTrigger || p[1].isTrigger)
					Send(p, was ? "OnTriggerStay" : "OnTriggerEnter");
				else if (!was && (p[0].GetComponentInParent<Rigidbody>() != null || p[1].GetComponentInParent<Rigidbody>() != null)) {
					// Unlike Unity, no OnCollisionStay or OnCollisionExit follows.
					if (p[0]) p[0].gameObject.SendMessage("OnCollisionEnter", new Collision(p[1]), SendMessageOptions.DontRequireReceiver);
					if (p[1]) p[1].gameObject.SendMessage("OnCollisionEnter", new Collision(p[0]), SendMessageOptions.DontRequireReceiver);
				}
			}
			touching = now;
		}

		// Sends to each side that still exists, with the other collider.
		static void Send(Collider[] p, string message)
		{
			if (p[0]) p[0].gameObject.SendMessage(message, p[1], SendMessageOptions.DontRequireReceiver);
			if (p[1]) p[1].gameObject.SendMessage(message, p[0], SendMessageOptions.DontRequireReceiver);
		}

		static int Find(List<Collider[]> pairs, Collider[] p)
		{
			for (int i = 0; i < pairs.Count; i++)
				if (ReferenceEquals(pairs[i][0], p[0]) && ReferenceEquals(pairs[i][1], p[1])
					|| ReferenceEquals(pairs[i][0], p[1]) && ReferenceEquals(pairs[i][1], p[0])) return i;
			return -1;
		}

		internal static void FrameStep(float dt)
		{
			foreach (NavMeshAgent a in EngineLoop.All<NavMeshAgent>())
				if (a.enabled) a.Step(dt);
		}

		internal static void Reset()
		{
			touching.Clear();
			AudioListener.volume = 1f;
			AudioSource.playedAtPoint.Clear();
		}
	}
}
