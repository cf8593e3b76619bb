// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// No navigation mesh: walks straight on flat ground (its height kept, as the mesh would keep it)
	// toward the destination at speed until within stoppingDistance, facing its step.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 velocity { get; private set; }
		bool moving;
		Vector3 target;

		// Setting a destination starts the agent again after Stop.
		public Vector3 destination { get { return target; } set { target = value; moving = true; } }
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public void Stop(bool stopUpdates) { moving = false; velocity = Vector3.zero; }

		internal void Step(float dt)
		{
			Vector3 to = target - transform.position;
			to.y = 0f;
			float left = to.magnitude - stoppingDistance;
			if (!moving || left <= 0f || dt <= 0f) { velocity = Vector3.zero; return; }
			Vector3 move = to.normalized * System.Math.Min(speed * dt, left);
			transform.position += move;
			// Faces the way it walks, turning about the vertical axis.
			transform.rotation = Quaternion.LookRotation(move);
			velocity = move / dt;
		}
	}
}
