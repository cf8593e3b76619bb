/*
 * Builds small scenes from EnemyTests helpers and Host objects, places trigger zones around the
 * player, and checks which enemies each kind of zone wakes and what else it switches on or off.
 * Zone builds the collider that each trigger script is attached to, under a separate parent that
 * the tests watch for destruction or hiding. Host.Run advances the scene between moves and
 * assertions, so a position has to be set before the run that should see it.
 */
using UnityEngine;
using Xunit;

public class TriggerTests
{
	/// <summary>
	/// Makes a 2x2x2 trigger collider on a child named Trigger under a Zone object, both at pos.
	/// The returned child carries the trigger script, and the tests check the parent to see whether
	/// it was destroyed or hidden.
	/// </summary>
	static GameObject Zone(Vector3 pos, GameObject parent = null)
	{
		GameObject t = Host.Obj("Trigger", Host.Obj("Zone", parent, pos), pos);
		Collider c = t.AddComponent<Collider>();
		c.isTrigger = true;
		c.size = new Vector3(2, 2, 2);
		return t;
	}

	// Distance radii 7/5/none, player entry, damage, respawn hiding, red indicator, heli calls.
	[Fact]
	public void WakeUpTriggers()
	{
		Host.Reset();
		FPSPlayer pl = EnemyTests.Scene(Vector3.zero);
		EnemyAIGate e1 = EnemyTests.Enemy(new Vector3(50, 0, 0)), e2 = EnemyTests.Enemy(new Vector3(60, 0, 0)), e3 = EnemyTests.Enemy(new Vector3(70, 0, 0)), e4 = EnemyTests.Enemy(new Vector3(80, 0, 0));
		GameObject heli = Host.Obj("Heli", null, new Vector3(0, 20, 0), "Heli"), boom = Host.Obj("Boom"), landed = Host.Obj("Landed"), red = Host.Obj("Red"), m = Host.Obj("Managers");
		heli.AddComponent<Collider>();
		boom.SetActive(false);
		landed.SetActive(false);
		red.SetActive(false);
		Host.Add<GHQCommunication>(Host.Obj("GHQ"), q => q.heli_instructions = new Instruction[0]);
		Host.Add<StartScenceManager>(m, s => { s.explosion = boom; s.helicopter = heli; });
		Host.Add<GameEndSceneManager>(m, s => s.landedHeli = landed);
		e1.transform.parent = m.transform;
		// The player is at the origin, so a, g and n each sit 6.5 units away, which is between the
		// 5 and 7 radii. Zone g's parent hangs under e2.
		GameObject a = Zone(new Vector3(6.5f, 0, 0)), g = Zone(new Vector3(-6.5f, 0, 0), e2.gameObject), n = Zone(new Vector3(0, 0, 6.5f));
		GameObject gz = g.transform.parent.gameObject, nz = n.transform.parent.gameObject;
		Host.Add<ActivateEnemies>(a, t => { t.enemies = new[] { m }; t.heliBlasttrigger = t.End_heliDownTrigger = true; });
		e2.GetComponent<CharacterDamage>().respawnObject = true;
		Host.Add<ActivateEnemiesLevel1Ground>(g, t => t.enemies = new[] { e2.gameObject });
		Host.Add<ActivateEnemiesNormal>(n, t => t.enemies = new[] { e3.gameObject });
		Host.Add<ActivateEnemiesFirst>(Zone(new Vector3(0, 0, -20)), t => { t.enemies = new[] { e4.gameObject }; t.red = red; });
		// After the first run only the zone reached by distance has fired: e1 wakes through its
		// parent m, and the red indicator is on.
		Host.Run(0.1f);
		Assert.True(e1.amIActive() && red.activeSelf);
		Assert.False(e2.amIActive() || e3.amIActive() || e4.amIActive());
		// Moving the player to n's position puts it inside that 2x2x2 trigger, which wakes e3 and
		// destroys nz. Assert.False on nz uses Unity's overloaded bool, which is false for a
		// destroyed object.
		pl.transform.position = new Vector3(0, 0, 6.5f);
		Host.Run(0.1f);
		Assert.True(e3.amIActive());
		Assert.False(nz);
		Assert.False(red.activeSelf);
		// Damage wakes e2 with the player far away. Because e2's CharacterDamage has respawnObject
		// set, its zone is expected to stay alive but inactive.
		g.SendMessage("ApplyDamage", 5f);
		Assert.True(e2.amIActive() && gz && !gz.activeSelf);
		// Putting the helicopter collider inside zone a exercises its heli flags: the explosion
		// and the landed helicopter are shown, and the flying one is hidden.
		heli.transform.position = a.transform.position;
		Host.Run(0.1f);
		Assert.True(boom.activeSelf && landed.activeSelf && !heli.activeSelf);
		// e4's zone is 26.5 units from the player at (0,0,6.5), so it has not fired.
		Assert.False(e4.amIActive());
	}

	// Rule: a particle hit sends ApplyDamage: it wakes a trigger (spark moved by the ray) or hurts the player.
	[Fact]
	public void ParticleHits()
	{
		Host.Reset();
		// The player starts 10 units from the zone, so only the particle hit can wake e.
		FPSPlayer pl = EnemyTests.Scene(new Vector3(0, 0, -10));
		EnemyAIGate e = EnemyTests.Enemy(new Vector3(50, 0, 0));
		GameObject t = Zone(Vector3.zero), z = t.transform.parent.gameObject, spark = Host.Obj("Spark"), gun = Host.Obj("Gun", null, new Vector3(10, 0, 0));
		Host.Add<ActivateEnemiesNormal>(t, a => a.enemies = new[] { e.gameObject });
		// The wall is on the gun's x at z=5. The spark is expected at (10,0,4.5), between the gun
		// and the wall.
		Host.Obj("Wall", null, new Vector3(10, 0, 5)).AddComponent<Collider>();
		ParticleEmitter pe = Host.Obj("Sparks", spark).AddComponent<ParticleEmitter>();
		Host.Add<ParticleCollision>(gun, p => p.hitSpark = spark);
		Host.Run(0.1f);
		gun.SendMessage("OnParticleCollision", t);
		Assert.True(e.amIActive() && spark.transform.position == new Vector3(10, 0, 4.5f));
		Assert.False(z);
		// One emission from the emitter under spark shows that the trigger hit fired the sparks
		// once.
		Assert.Equal(1, pe.emitCount);
		// Hitting the player lowers hitPoints to 990 and emits no further sparks.
		gun.SendMessage("OnParticleCollision", pl.gameObject);
		Assert.Equal(990f, pl.hitPoints);
		Assert.Equal(1, pe.emitCount);
	}
}
