/*
 * Runs the effect, camera, light, patrol and small utility behaviours and checks their state at
 * chosen times. Most tests advance the hosted scene with Host.Run and compare velocities, colours,
 * positions and object lifetimes; FlyCamLoopsWaypoints steps EngineLoop.Frame itself to record the
 * waypoints it passes. Fx builds a standard effect piece and V reads its Rigidbody velocity.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
	/// <summary>
	/// Rigidbody, ParticleSystem, Collider and a red Renderer come first and T last, so the parts T
	/// drives already exist when it is added.
	/// </summary>
	static GameObject Fx<T>() where T : Component
	{
		GameObject g = Host.Obj(typeof(T).Name);
		Host.Add<Rigidbody>(g);
		Host.Add<ParticleSystem>(g);
		Host.Add<Collider>(g);
		Host.Add<Renderer>(g).material.color = Color.red;
		Host.Add<T>(g);
		return g;
	}

	static Vector3 V(GameObject g) { return g.GetComponent<Rigidbody>().velocity; }

	[Fact] // Pieces pushed at start or after their delay, fading, removed on time
	public void EffectsPushFadeAndEnd()
	{
		Host.Reset();
		GameObject ex = Host.Obj("ex");
		// Yaw 90 makes the explosion face +x, where its velocity is checked below.
		ex.transform.eulerAngles = new Vector3(0, 90, 0);
		Host.Add<Rigidbody>(ex);
		Host.Add<ParticleSystem>(ex);
		Host.Add<smoky_explosion>(ex);
		GameObject pf = Fx<Particle_force>(), ng = Fx<Particle_force_No_Gravity>(), db = Fx<debris_force>(), big = Fx<debris_force_big>(), sm = Fx<smoke_force>();
		GameObject d = Host.Obj("d"), ad = Host.Obj("ad"), lt = Host.Obj("lt");
		Host.Add<destroy>(d);
		Host.Add<autodisable>(ad);
		Light l = Host.Add<Light>(lt, c => c.intensity = 8);
		Host.Add<light_control>(lt);
		Host.Add<AudioSource>(lt);
		Host.Add<sound_delay>(lt);
		Host.Run(0.1f);
		Assert.True(V(pf).y > 0 && V(pf).magnitude > 0.27f && V(pf).magnitude < 0.6f);
		Assert.Equal(0.6f, V(ng).magnitude, 3);
		// Red starts with green 0; (29/30)^5 is about 0.844, so green should be about 0.156.
		Assert.Equal(1 - System.Math.Pow(29.0 / 30, 5), db.GetComponent<Renderer>().material.color.g, 3);
		Assert.True(V(db).magnitude > 0.35f && db.transform.localScale.x >= 0.6f);
		// At 0.1 s the big debris and smoke are still unpushed and the big debris collider is off;
		// by 1 s both move.
		Assert.False(big.GetComponent<Collider>().enabled || V(big) != Vector3.zero || V(sm) != Vector3.zero);
		Assert.InRange(V(ex).x, 3.6f, 4.4f);
		Assert.True(l.intensity == 8 && lt.GetComponent<AudioSource>().isPlaying);
		Host.Run(0.9f);
		Assert.True(big.GetComponent<Collider>().enabled && V(big).magnitude > 0.5f && V(sm).y > 0.5f && l.intensity < 8);
		Host.Run(0.9f);
		// Times so far: 1.9 s, pf alive but shrunk and faded; 2.1 s gone; 2.6 s ng gone and ad
		// disabled; 7.1 s ex gone; 7.8 s sm gone; 10.1 s d gone.
		Assert.True(pf && pf.GetComponent<ParticleSystem>().startSize < 1 && pf.GetComponent<ParticleSystem>().startColor.a < 1);
		Host.Run(0.2f);
		Assert.True(!pf && ng);
		Host.Run(0.5f);
		Assert.True(!ng && !ad.activeSelf && ex);
		Host.Run(4.5f);
		Assert.True(!ex && sm);
		Host.Run(0.7f);
		Assert.True(!sm && d);
		Host.Run(2.3f);
		Assert.True(!d && lt);
	}

	[Fact] // The fly camera passes the waypoints in a loop; GUIEvents sets the far clip
	public void FlyCamLoopsWaypoints()
	{
		Host.Reset();
		// Camera starts at z -30; w1 and w2 are children of w at (0, 0, 60) and (60, 0, 60).
		GameObject w = Host.Obj("w"), c = Host.Obj("cam", null, new Vector3(0, 0, -30));
		Host.Obj("w1", w, new Vector3(0, 0, 60));
		Host.Obj("w2", w, new Vector3(60, 0, 60));
		Host.Add<WaypointCam>(w);
		Camera cam = Host.Add<Camera>(c);
		Host.Add<FlyCam>(c);
		Host.Add<GUIEvents>(Host.Obj("gui"), g => g.cams = new[] { cam });
		string seen = "";
		// 3000 frames of 0.02 s is 60 s; an index is added when the camera comes within 10 of that
		// waypoint and it differs from the last one recorded.
		for (int i = 0; i < 3000; i++) {
			EngineLoop.Frame(0.02f);
			for (int k = 0; k < 3; k++)
				if (Vector3.Distance(c.transform.position, WaypointCam.waypoints[k].position) < 10 && !seen.EndsWith(k.ToString()))
					seen += k;
		}
		// 01201 means all three entries were passed in order and the loop restarted.
		Assert.StartsWith("01201", seen);
		Assert.Equal(750f, cam.farClipPlane);
	}

	[Fact] // Headlight on 3 s after the player is seen behind, off 10 s after, once while the player stays; red marker off once deadact
	public void HeadlightFollowsPlayer()
	{
		Host.Reset();
		// The player stands 4 behind the car with a default collider.
		GameObject hl = Host.Obj("hl"), lo = Host.Obj("lo"), red = Host.Obj("red"), p = Host.Obj("p", null, new Vector3(0, 0, -4), "Player");
		hl.SetActive(false);
		Host.Add<Collider>(p);
		Host.Add<raycast>(Host.Obj("car"), r => { r.headlight = hl; r.lightoff = lo; r.red = red; });
		// Off at 2.92 s, on by 3.12 s; by 10.12 s off again.
		Host.Run(2.92f);
		Assert.True(lo.activeSelf && !hl.activeSelf && red.activeSelf);
		Host.Run(0.2f);
		Assert.True(hl.activeSelf && !lo.activeSelf);
		Host.Run(7);
		Assert.True(lo.activeSelf && !hl.activeSelf);
		// deadact is static, so setting it reaches the raycast script directly.
		ActivateEnemiesFirst.deadact = true;
		Host.Run(0.02f);
		Assert.False(red.activeSelf);
	}

	[Fact] // Patrol walks to each point, waits there, loops back to the first
	public void PatrolLoops()
	{
		Host.Reset();
		GameObject g = Host.Obj("g");
		// Speed 100 makes each leg nearly instant, leaving the 0.5 s wait as the main timing.
		Host.Add<PatrolBehavior>(g, b => { b.patrolPoints = new[] { Host.Obj("a", null, new Vector3(0, 0, 10)).transform, Host.Obj("b", null, new Vector3(0, 0, -10)).transform }; b.patrolWalkSpeed = 100; b.delayAtPatrolPointMin = b.delayAtPatrolPointMax = 0.5f; });
		Host.Run(0.6f);
		// Near the first point and unmoved over the next 0.3 s, the wait there.
		float z = g.transform.position.z;
		Host.Run(0.3f);
		Assert.True(z > 9 && g.transform.position.z == z);
		Host.Run(0.9f);
		// By 1.8 s at the second point, by 3.0 s back at the first.
		Assert.True(g.transform.position.z < -9);
		Host.Run(1.2f);
		Assert.True(g.transform.position.z > 9);
	}

	[Fact] // Logger text, menu time reset, terrain on, sinking per frame, pad colour, particle hit print
	public void SmallBehaviours()
	{
		Host.Reset();
		// Odd values, so adding MenuTimeScale is seen resetting both, with no frame run.
		Time.timeScale = 0;
		Time.fixedDeltaTime = 0.05f;
		GameObject g = Host.Obj("g"), t = Host.Obj("t");
		t.SetActive(false);
		Host.Add<MenuTimeScale>(g);
		Assert.True(Time.timeScale == 1 && Time.fixedDeltaTime == 0.02f);
		MyLogger.log = "hi";
		Text x = Host.Add<Text>(g);
		Host.Add<MyLogger>(g);
		Host.Add<TerrainOptimizer>(g, c => c.Terrain = t);
		Host.Add<testmovement>(g);
		SkinnedMeshRenderer m = Host.Add<SkinnedMeshRenderer>(g);
		Host.Add<gamepadcontroller>(g);
		Host.Add<EnemyHit>(g);
		// An axis of 0.6 should give red 1, -0.9 red 0.5.
		Input.SetAxis("HorizontalA", 0.6f);
		Host.Run(0.5f, 0.1f);
		Assert.True(x.text == "hi" && t.activeSelf && m.material.color.r == 1);
		// The sinking brings y to -1 over the run.
		Assert.Equal(-1f, g.transform.position.y, 4);
		Input.SetAxis("HorizontalA", -0.9f);
		Host.Run(0.02f);
		Assert.Equal(0.5f, m.material.color.r);
		// Console.Error is captured, then restored before asserting, so a failed check leaves it
		// as it was.
		System.IO.TextWriter o = System.Console.Error;
		System.IO.StringWriter s = new System.IO.StringWriter();
		System.Console.SetError(s);
		g.SendMessage("OnParticleCollision");
		System.Console.SetError(o);
		Assert.Contains("Collision", s.ToString());
	}
}
