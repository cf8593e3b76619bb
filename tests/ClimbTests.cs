/*
 * Drives the climbing, health and item-pickup scripts through a hosted scene and checks what they
 * visibly change: which buttons and objects are active, where the player stands and what
 * PlayerPrefs holds. Each test starts with Host.Reset, builds tagged objects with colliders, then
 * alternates Host.Run steps with assertions, so the order of placing, running and checking carries
 * meaning. Box and PickScene are the shared builders, and Item counts the PickUpItem messages the
 * pickup code delivers.
 */
using UnityEngine;
using Xunit;

public class ClimbTests
{
	/// <summary>
	/// Receiver for the PickUpItem message; got counts deliveries, so a test can tell no pick from
	/// one or two.
	/// </summary>
	public class Item : MonoBehaviour
	{
		public int got;
		void PickUpItem() { got++; }
	}

	/// <summary>
	/// Only 0.2 deep along z, so walls, edges and the item's button can be placed within fractions
	/// of a unit of a ray's reach.
	/// </summary>
	static readonly Vector3 Thin = new Vector3(1, 1, 0.2f);
	/// <summary>
	/// A Began touch at screen point (800, 320), fed in through Input.SetTouches by ItemPickup and
	/// PickRays.
	/// </summary>
	static readonly Touch Pick = new Touch { fingerId = 1, position = new Vector2(800, 320), phase = TouchPhase.Began };

	/// <summary>
	/// Creates a tagged object with a Collider of the given size; the optional trigger and parent
	/// let the same helper build trigger volumes and child parts.
	/// </summary>
	static GameObject Box(string name, Vector3 pos, string tag, Vector3 size, bool trigger = false, GameObject parent = null)
	{
		GameObject g = Host.Obj(name, parent, pos, tag);
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Camera at the origin tagged MainCamera, a UI object with PickUpButtonStatic and
	/// PlayerGUIControls (its skin gets a six-slot customStyles array), and a PickUp item 10 ahead
	/// with a thin child button at z 11. Returns the Item receiver and hands the item out.
	/// </summary>
	static Item PickScene(out GameObject it)
	{
		Transform cam = Host.Obj("cam", null, Vector3.zero, "MainCamera").transform;
		cam.gameObject.AddComponent<Camera>();
		GameObject ui = Host.Obj("ui");
		ui.AddComponent<PickUpButtonStatic>();
		Host.Add<PlayerGUIControls>(ui, c => { c.guiSkin = new GUISkin(); c.guiSkin.customStyles = new GUIStyle[6]; });
		it = Box("item", new Vector3(0, 0, 10), "PickUp", Vector3.one);
		Box("btn", new Vector3(0, 0, 11), "Untagged", Thin, false, it);
		Host.Add<pickUpButton>(it, b => b.playerCamera = cam);
		return it.AddComponent<Item>();
	}

	// The ray offers climb and drop; the camera climber, ladder and drop move the player; the way down completes the level.
	[Fact]
	public void Climbing()
	{
		Host.Reset();
		GameObject p = Box("Player", Vector3.zero, "Player", Vector3.one);
		// Movement starts disabled with a downward velocity of 2; the check after the drop expects
		// it still disabled.
		iMove im = Host.Add<iMove>(p, m => { m.velocity = new Vector3(0, -2, 0); m.enabled = false; });
		GameObject climb = Host.Obj("climb"), drop = Host.Obj("drop"), cam = Host.Obj("cam"), obj1 = Host.Obj("obj1"), p1 = Host.Obj("p1"), p2 = Host.Obj("p2");
		Animation anim = cam.AddComponent<Animation>();
		// cam, obj1 and p1 start inactive so later assertions can see them switched on.
		cam.SetActive(false);
		obj1.SetActive(false);
		p1.SetActive(false);
		// The ray object is a child of the player, so it moves with every climb and drop.
		climbingray ray = Host.Add<climbingray>(Host.Obj("ray", p), r => { r.climbbutton = climb; r.dropablebtn = drop; });
		downray dr = Host.Add<downray>(Host.Obj("dr"), d => { d.playerfps = p; d.p1 = p1; d.p2 = p2; });
		Box("wall", new Vector3(0, 0, 1), "Climbable", Thin);
		Transform top = Host.Obj("top", null, new Vector3(0, 10, 0)).transform;
		Host.Add<CameraClimber>(Box("cc", Vector3.zero, "Untagged", Vector3.one, true), c => c.topPoint = top);
		// The ladder trigger is 100 units wide and encloses the player; its up transform sits at y
		// 0 and its down transform, named hi, at y 20.
		Host.Add<PLayerLadderClimber>(Box("ladder", Vector3.zero, "Untagged", Vector3.one * 100, true), l => {
			l.cameraObj = cam; l.Objective1 = obj1; l.up = Host.Obj("lo").transform; l.down = Host.Obj("hi", null, new Vector3(0, 20, 0)).transform; });
		Host.Run(0.04f);
		// After 0.04 s facing the Climbable wall one unit ahead, climb shows, drop stays hidden
		// and the static climb flag is set.
		Assert.True(climb.activeSelf && !drop.activeSelf && CameraClimber.canClimb);
		Host.Obj("gui").AddComponent<GUIEvents>().ClimbNow();
		Host.Run(0.02f);
		// ClimbNow puts the player on topPoint, y 10.
		Assert.Equal(10f, p.transform.position.y);
		ray.doclimbUp();
		Host.Run(0.04f);
		// doclimbUp ends at y 20, the position of the ladder's down transform.
		Assert.Equal(20f, p.transform.position.y);
		Assert.True(cam.activeSelf && anim.IsPlaying("CameraClimbingAnimation"));
		Host.Run(3f);
		// Three seconds on, the camera object is off and the static climbUp flag is cleared.
		Assert.False(cam.activeSelf || climbingray.climbUp);
		dr.dodrop();
		Host.Run(6f);
		// The drop over 6 s brings the player back to y 10, checked to two decimals.
		Assert.Equal(10f, p.transform.position.y, 2);
		Assert.True(p1.activeSelf && !p2.activeSelf && !im.enabled);
		// The edge is one unit ahead at the player's height of 10, and tagged dropable.
		Box("edge", new Vector3(0, 10, 1), "dropable", Thin);
		Host.Run(0.02f);
		Assert.True(drop.activeSelf && !climb.activeSelf);
		// Level 1 is unlocked before going down, so the check below can see it become 2.
		PlayerPrefs.SetInt("UnlockedLevel", 1);
		ray.doclimbDown();
		Host.Run(0.04f);
		Assert.Equal(0f, p.transform.position.y);
		Assert.True(cam.activeSelf && anim.IsPlaying("CameraClimbingAnimationDown"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
		Host.Run(5f);
		// Five seconds after the way down, the objective shows and time is frozen; one more second
		// gives one ad.
		Assert.True(obj1.activeSelf && Time.timeScale == 0f);
		Host.Run(1f);
		Assert.Equal(1, AdsManager.Instance.unityAdCount);
		// Restoring timeScale and running 0.1 s must leave it at 1.
		Time.timeScale = 1f;
		Host.Run(0.1f);
		Assert.Equal(1f, Time.timeScale);
		// After loading level 0, a new CameraClimber is expected to see canClimb false again.
		Application.LoadLevel(0);
		Host.Run(0.02f);
		Host.Add<CameraClimber>(Host.Obj("cc2"));
		Assert.False(CameraClimber.canClimb);
	}

	// The player ahead of the health ray gets 1000 hit points once and the boxes hide.
	[Fact]
	public void HealthPickup()
	{
		Host.Reset();
		// The player stands at z 1, one unit ahead of the healthgain object at the origin.
		GameObject p = Box("Player", new Vector3(0, 0, 1), "Player", Vector3.one);
		Host.Add<InputControl>(p, c => c.touchRect = new Rect[0]);
		FPSPlayer fp = Host.Add<FPSPlayer>(p, f => f.hitPoints = 300);
		GameObject b1 = Host.Obj("b1"), b2 = Host.Obj("b2"), g = Host.Obj("g");
		g.SetActive(false);
		Host.Add<healthgain>(Host.Obj("hg"), h => { h.healthbox1 = b1; h.healthbox2 = b2; h.gethealth = g; h.objhealth = fp; });
		Host.Run(0.02f);
		// One frame gives 1000 hit points, shows g and hides both boxes.
		Assert.True(fp.hitPoints == 1000 && g.activeSelf && !b1.activeSelf && !b2.activeSelf);
		// Lowering the points back to 300 and running again leaves 300, so the gain happens once.
		fp.hitPoints = 300;
		Host.Run(0.04f);
		Assert.Equal(300f, fp.hitPoints);
	}

	// A PickUp item in view enables the pick touch; it and the item's own button send PickUpItem.
	[Fact]
	public void ItemPickup()
	{
		Host.Reset();
		GameObject it;
		Item item = PickScene(out it);
		Input.SetTouches(Pick);
		// At z 10 the item is out of reach, so the touch picks nothing.
		Host.Run(0.02f);
		Assert.Equal(0, item.got);
		// Moved to z 3 it is in reach and the same touch picks it once.
		it.transform.position = new Vector3(0, 0, 3);
		Host.Run(0.02f);
		Assert.Equal(1, item.got);
		// With no touches and the mouse held, the item's own button sends the second pick.
		Input.SetTouches();
		Input.SetMouseButton(0, true);
		Host.Run(0.02f);
		Assert.Equal(2, item.got);
	}

	// Rule: the 1-unit forward rays act on the nearest hit in reach by its tag; a miss keeps the buttons.
	[Fact]
	public void ForwardRays()
	{
		Host.Reset();
		GameObject climb = Host.Obj("climb"), drop = Host.Obj("drop"), err = Host.Obj("err"), sn = Host.Obj("sniper"), g = Host.Obj("g");
		err.SetActive(false);
		g.SetActive(false);
		GameObject eye = Host.Obj("eye");
		Host.Add<climbingray>(eye, r => { r.climbbutton = climb; r.dropablebtn = drop; r.errorpng = err; r.sniper1 = sn; });
		Host.Add<healthgain>(eye, h => h.gethealth = g);
		GameObject t = Box("t", new Vector3(0, 0, 1), "Climbable", Thin);
		Host.Run(0.02f);
		Assert.True(climb.activeSelf && !drop.activeSelf);
		t.tag = "Player";
		// At z 1.5 the target lies beyond the 1-unit reach, so climb stays shown and g stays off.
		t.transform.position = new Vector3(0, 0, 1.5f);
		Host.Run(0.02f);
		Assert.True(climb.activeSelf && !g.activeSelf);
		t.tag = "dropable";
		t.transform.position = new Vector3(0, 0, 1);
		Host.Run(0.02f);
		// A dropable hit while the sniper lives hides both buttons and shows err.
		Assert.True(!climb.activeSelf && !drop.activeSelf && err.activeSelf);
		// With the sniper destroyed, the same hit shows drop.
		Object.Destroy(sn);
		Host.Run(0.02f);
		Assert.True(drop.activeSelf);
		t.tag = "Player";
		// An Untagged wall at z 0.7 is nearer than the Player box at 1, so nothing is offered.
		Box("wall", new Vector3(0, 0, 0.7f), "Untagged", Thin);
		Host.Run(0.02f);
		Assert.True(!climb.activeSelf && !drop.activeSelf && !err.activeSelf && !g.activeSelf);
	}

	// Rule: no PickUp in the sphere cast turns the pick touch off; a far item hides its button; a collider before the button blocks the click.
	[Fact]
	public void PickRays()
	{
		Host.Reset();
		GameObject it;
		Item item = PickScene(out it);
		// Bringing the item to z 3 for one frame first enables the pick touch.
		it.transform.position = new Vector3(0, 0, 3);
		Host.Run(0.02f);
		// At z 6 the item is out of the cast, so neither touch nor click picks and its button
		// child turns off.
		it.transform.position = new Vector3(0, 0, 6);
		Input.SetTouches(Pick);
		Input.SetMouseButton(0, true);
		Host.Run(0.02f);
		Assert.Equal(0, item.got);
		Assert.False(it.transform.GetChild(0).gameObject.activeSelf);
		it.transform.position = new Vector3(0, 0, 3);
		// A body collider at z 1 stands between the camera and the button.
		Box("body", new Vector3(0, 0, 1), "Untagged", Vector3.one, false, it);
		Input.SetTouches();
		// Releasing then pressing gives a fresh mouse press.
		Input.SetMouseButton(0, false);
		Input.SetMouseButton(0, true);
		Host.Run(0.02f);
		Assert.Equal(0, item.got);
	}
}
