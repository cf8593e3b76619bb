/*
 * Builds a player and soldier enemies and checks the enemy AI: patrol, waking, chasing, cover,
 * firing, reloading, death, respawn, animation bools and neighbour waking under the silencer
 * setting. Scene and Enemy assemble the fixed parts of each test, and Host.Run moves time while
 * the asserts read Animator bools, hit points and amIActive.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Cover manager, player with a 1x2x1 collider, InputControl without touch rects, and an
	/// FPSCamera child 2.9 above.
	/// </summary>
	internal static FPSPlayer Scene(Vector3 pos, params CoverPoint[] cover)
	{
		Host.Add<EnemiesCoverPointsManager>(Host.Obj("Covers"), m => m.coverPoints = cover);
		GameObject p = Host.Obj("Player", null, pos, "Player");
		p.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		Host.Add<InputControl>(p, i => i.touchRect = new Rect[0]);
		Host.Obj("Cam", p, pos + new Vector3(0, 2.9f, 0), "FPSCamera");
		return Host.Add<FPSPlayer>(p);
	}

	/// <summary>
	/// Layer 9, the layer the silencer tests put in the mask; bullets fills both the clip and
	/// bulletsLeft.
	/// </summary>
	internal static EnemyAIGate Enemy(Vector3 pos, float bullets = 30f)
	{
		GameObject e = Host.Obj("Enemy", null, pos);
		e.layer = 9;
		e.AddComponent<Collider>();
		e.AddComponent<Animator>();
		e.AddComponent<AudioSource>();
		Host.Add<CharacterDamage>(e);
		Host.Add<AnimationController>(e);
		Host.Add<EnemyAttack>(e, a => { a.forward = e.transform; a.muzzle = Host.Obj("Muzzle", e); a.bulletTracer = e.AddComponent<ParticleEmitter>(); a.bulletsLeft = a.bulletsperclip = bullets; });
		return Host.Add<EnemyAIGate>(e, g => g.t = e.transform);
	}

	// Patrols, wakes on sight, chases, claims cover when the player comes in range, fires, dies, respawns.
	[Fact]
	public void EnemyAI()
	{
		Host.Reset();
		GameObject cp = Host.Obj("Cover", null, new Vector3(3, 0, -8));
		// Cover at (3, 0, -8), safe point at x 4, firing point the cover itself.
		CoverPoint c = Host.Add<CoverPoint>(cp, p => { p.safePoint = Host.Obj("Safe", cp, new Vector3(4, 0, -8)).transform; p.firingPoint = cp.transform; });
		FPSPlayer pl = Scene(Vector3.zero, c);
		Vector3 start = new Vector3(3, 0, -15);
		EnemyAIGate e = Enemy(start);
		e.patrol = true;
		e.siren = new AudioClip();
		// Yaw 180 faces -z, away from the player at the origin.
		e.transform.rotation = Quaternion.Euler(0, 180, 0);
		e.wayPoints = new[] { Host.Obj("W0", null, start), Host.Obj("W1", null, new Vector3(0, 0, -15)), Host.Obj("W2", null, new Vector3(0, 0, -10)) };
		Animator am = e.GetComponent<Animator>();
		Host.Run(0.6f);
		Assert.True(am.GetBool("walk") && !e.amIActive());
		// After 0.6 s walking from x 3 toward W1 at x 0, x is between 1.5 and 2.5.
		Assert.InRange(e.transform.position.x, 1.5f, 2.5f);
		Host.Run(1.4f);
		Assert.True(e.amIActive());
		Host.Run(1f);
		// The player is still far from the cover at z -8, so it stays unclaimed.
		Assert.True(am.GetBool("run") && e.transform.position.z > -14.5f && !c.occupied);
		// At z -4 the player is 4 units from the cover.
		pl.transform.position = new Vector3(0, 0, -4);
		Host.Run(2f);
		Assert.True(c.occupied && am.GetBool("fire"));
		Assert.True(pl.hitPoints < 1000f);
		// 100 damage kills; from then the player's points stay put.
		e.SendMessage("ApplyDamage", 100f);
		float hp = pl.hitPoints;
		Host.Run(2f);
		Assert.True(am.GetBool("idle") && !e.amIActive() && hp == pl.hitPoints);
		Assert.Contains(e.siren, AudioSource.playedAtPoint);
		// Respawn returns the enemy to start, awake and running 0.1 s later.
		e.SetUpRespawn();
		e.UpdateRespawn();
		Assert.True(e.transform.position == start && e.amIActive());
		Host.Run(0.1f);
		Assert.True(am.GetBool("run"));
	}

	// First shot after shootingDelay, 30 shots, a 2.2 s reload, the player dies and the game is over.
	[Fact]
	public void EnemyFire()
	{
		Host.Reset();
		GameObject over = Host.Obj("Over");
		over.SetActive(false);
		Host.Add<LevelControl>(Host.Obj("Level"), l => l.gameOverPanel = over);
		FPSPlayer pl = Scene(Vector3.zero);
		// The enemy stands 8 behind the player.
		EnemyAttack a = Enemy(new Vector3(0, 0, -8)).GetComponent<EnemyAttack>();
		a.damage = 20f;
		Host.Run(0.8f);
		Assert.Equal(1000f, pl.hitPoints);
		Host.Run(0.2f);
		Assert.Equal(980f, pl.hitPoints);
		// 30 shots of 20 take 600 off 1000, leaving 400 when reloading starts.
		for (int i = 0; i < 2000 && !a.reloading; i++)
			Host.Run(0.02f);
		Assert.Equal(400f, pl.hitPoints);
		// Still reloading at 2.1 s, and one more shot (380) by 3.1 s.
		Host.Run(2.1f);
		Assert.True(a.reloading && pl.hitPoints == 400f);
		Host.Run(1f);
		Assert.Equal(380f, pl.hitPoints);
		Host.Run(18f);
		Assert.True(pl.dead && over.activeSelf);
	}

	// Only the asked bool is set, a lock keeps them; clip speeds drawn within the range.
	[Fact]
	public void Animation()
	{
		Host.Reset();
		GameObject g = Host.Obj("Soldier");
		Animator am = g.AddComponent<Animator>();
		AnimationController c = Host.Add<AnimationController>(g);
		Animation[] crowd = { g.AddComponent<Animation>(), Host.Obj("B").AddComponent<Animation>() };
		Host.Add<AnimationSpeedVariation>(g, v => { v.animationObjs = crowd; v.minSpeed = 0.5f; v.maxSpeed = 0.8f; v.animationClip = new AnimationClip { name = "walk" }; });
		Host.Run(0.02f);
		c.UpdateAnimation(AnimationType.run);
		// From idle to die, only run is set.
		for (AnimationType t = AnimationType.idle; t <= AnimationType.die; t++)
			Assert.Equal(t == AnimationType.run, am.GetBool(t.ToString()));
		// While locked, fire is ignored and run stays.
		c.locked = true;
		c.UpdateAnimation(AnimationType.fire);
		Assert.True(am.GetBool("run") && !am.GetBool("fire"));
		foreach (Animation a in crowd)
			Assert.InRange(a["walk"].speed, 0.5f, 0.8f);
	}

	// Rule: the reload locks the reload animation against the AI's idle; death unlocks it to idle.
	[Fact]
	public void ReloadLock()
	{
		Host.Reset();
		Scene(Vector3.zero);
		// One bullet each, so each reloads after its first shot; 0.6 apart.
		EnemyAIGate a = Enemy(new Vector3(-0.3f, 0, -8), 1), b = Enemy(new Vector3(0.3f, 0, -8), 1);
		Animator aa = a.GetComponent<Animator>(), ba = b.GetComponent<Animator>();
		for (int i = 0; i < 200 && !a.GetComponent<EnemyAttack>().reloading; i++)
			Host.Run(0.02f);
		Assert.True(aa.GetBool("reload") && a.GetComponent<AnimationController>().locked);
		// b dies; a keeps its locked reload, b unlocks to idle.
		b.SendMessage("ApplyDamage", 100f);
		Host.Run(0.02f);
		Assert.True(aa.GetBool("reload") && !aa.GetBool("idle"));
		Assert.True(ba.GetBool("idle") && !ba.GetBool("reload"));
	}

	// The toggle flips the stored silencer status; with barrel bullets it keeps neighbours asleep.
	[Fact]
	public void Silencer()
	{
		Host.Reset();
		// Three barrel bullets; the player at x 50 stays out of sight.
		Host.Add<PlayerProfile>(Host.Obj("Profile"), p => p.barrelBullets = 3);
		GUIEvents gui = Host.Add<GUIEvents>(Host.Obj("GUI"));
		Scene(new Vector3(50, 0, 0));
		EnemyAIGate a = Enemy(Vector3.zero), b = Enemy(new Vector3(2, 0, 0));
		a.mask = 1 << 9;
		Host.Run(0.1f);
		// The first toggle stores 1 and a radius of 5 leaves b, 2 away, asleep.
		gui.SilencerStatusToggle();
		Assert.Equal(1, PlayerPrefs.GetInt("BarrelBulletsStatus"));
		a.SendMessage("activateNeighbours", 5f);
		Host.Run(2f);
		Assert.False(b.amIActive());
		// The second toggle clears it and b wakes.
		gui.SilencerStatusToggle();
		Assert.False(PlayerProfile.instance.BarrelBulletsStatusProp);
		a.SendMessage("activateNeighbours", 5f);
		Host.Run(2f);
		Assert.True(b.amIActive());
	}

	// Rule: silencer on without barrel bullets still wakes; self and other layers skipped, a second each.
	[Fact]
	public void NeighboursRule()
	{
		Host.Reset();
		Host.Add<PlayerProfile>(Host.Obj("Profile")).BarrelBulletsStatusProp = true;
		Scene(new Vector3(50, 0, 0));
		EnemyAIGate a = Enemy(Vector3.zero), d = Enemy(new Vector3(-2, 0, 0)), b = Enemy(new Vector3(2, 0, 0));
		// d is on layer 0, which the mask includes, yet it and a itself stay asleep.
		d.gameObject.layer = 0;
		a.mask = 1 | 1 << 9;
		Host.Run(0.1f);
		a.SendMessage("activateNeighbours", 10f);
		// Asleep at 1.5 s, b awake by 2.5 s.
		Host.Run(1.5f);
		Assert.False(a.amIActive() || d.amIActive() || b.amIActive());
		Host.Run(1f);
		Assert.True(b.amIActive());
		Assert.False(a.amIActive() || d.amIActive());
	}
}
