using UnityEngine;
using Xunit;

public class InputTests
{
	/// <summary>
	/// Only the id, the pixel position and the phase are set; every other touch field keeps its
	/// default.
	/// </summary>
	static Touch T(int id, float x, float y, TouchPhase p)
	{
		return new Touch { fingerId = id, position = new Vector2(x, y), phase = p };
	}

	static InputControl Player(GameObject p)
	{
		GameObject b = Host.Obj("base", p);
		return Host.Add<InputControl>(p, c => { c.touchRect = new Rect[] { new Rect(0.3f, 0f, 0.4f, 0.5f) }; c.joystcikBaseChild = b; });
	}

	// Touches, stick, look drag, lock, gamepad, weapon camera and stairs set InputControl and turn the view.
	[Fact]
	public void PlayerInput()
	{
		Host.Reset();
		GameObject p = Host.Obj("Player", null, Vector3.zero, "Player");
		InputControl ic = Player(p);
		p.AddComponent<Collider>();
		GameObject eyes = Host.Obj("eyes", p);
		SmoothMouseLook sml = eyes.AddComponent<SmoothMouseLook>();
		Host.Obj("cam", eyes, Vector3.zero, "MainCamera").AddComponent<Camera>();
		Camera wc = ic.weaponCam = Host.Obj("wcam", eyes).AddComponent<Camera>();
		// The field of view is negative before the first frame; after that frame the test expects
		// the weapon camera at local z 0.15 and rolled 180 degrees.
		wc.fieldOfView = -60f;
		GameObject js = Host.Obj("js");
		js.AddComponent<Joystick>();
		js.AddComponent<joystickControls>();
		GameObject st = Host.Obj("stairs", null, new Vector3(0, 0, 10));
		st.AddComponent<Collider>().isTrigger = true;
		st.AddComponent<AutoClimbStairs>();
		Application.platform = RuntimePlatform.Android;
		// Finger 0 is later dragged as the stick, finger 1 as the look drag, and finger 2 on its
		// own sets fireHold.
		Input.SetTouches(T(0, 150, 150, TouchPhase.Began), T(1, 640, 100, TouchPhase.Began), T(2, 1190, 160, TouchPhase.Began));
		Host.Run(0.02f);
		Assert.True(ic.fireHold);
		Assert.Equal(0.15f, wc.transform.localPosition.z, 4);
		Assert.Equal(180f, wc.transform.eulerAngles.z, 3);
		// With controls locked, fire is released and the look drag gives 0, even though finger 1
		// has moved.
		ic.lockControls = true;
		Input.SetTouches(T(0, 400, 0, TouchPhase.Moved), T(1, 650, 103, TouchPhase.Moved));
		Host.Run(0.02f);
		Assert.False(ic.fireHold);
		Assert.Equal(0f, ic.lookX);
		ic.lockControls = false;
		// Once unlocked, the same Moved touches are measured from where the fingers began. The
		// stick goes from 150,150 to 400,0 and ends at moveX 1 and moveY -1, and the look gives 10
		// and 3, which are copied into the look rotations and the eyes' yaw.
		Host.Run(0.02f);
		Assert.Equal(new float[] { 1, -1, 10, 3, 10, 3 }, new float[] { ic.moveX, ic.moveY, ic.lookX, ic.lookY, sml.rotationX, sml.rotationY });
		Assert.Equal(10f, eyes.transform.eulerAngles.y, 3);
		// Stationary fingers add no further turn, so the yaw stays at 10 over two more frames.
		Input.SetTouches(T(0, 400, 0, TouchPhase.Stationary), T(1, 650, 103, TouchPhase.Stationary));
		Host.Run(0.04f);
		Assert.Equal(10f, eyes.transform.eulerAngles.y, 3);
		Application.platform = RuntimePlatform.WindowsEditor;
		// From here the game reads the pad: 3rd axis 0.5 gives lookX 5, Vertical 0.4 gives moveY
		// -0.4 with its sign flipped, button 5 sets fire, the 13th axis sets zoom and button 0
		// sets sprint.
		PlayerControlsSwitch.isGamePadStatus = true;
		Input.SetJoystickNames("Pad");
		Input.SetTouches();
		Input.SetAxis("3rd axis", 0.5f);
		Input.SetAxis("Vertical", 0.4f);
		Input.SetAxis("13th axis", 0.5f);
		Input.SetButton("joystick button 5", true);
		Input.SetButton("joystick button 0", true);
		Host.Run(0.02f);
		Assert.Equal(new object[] { 5f, -0.4f, true, true, true }, new object[] { ic.lookX, ic.moveY, ic.fireHold, ic.zoomHold, ic.sprintHold });
		// With no joystick name listed, the pad values fall to zero even though the axes and
		// buttons are still set.
		Input.SetJoystickNames();
		Host.Run(0.02f);
		Assert.Equal(new object[] { 0f, 0f, false, false }, new object[] { ic.lookX, ic.moveY, ic.fireHold, ic.zoomHold });
		Input.SetJoystickNames("Pad");
		Input.SetButton("joystick button 5", false);
		Input.SetAxis("3rd axis", 0f);
		Host.Run(0.02f);
		Assert.False(ic.fireHold);
		float r = sml.rotationY;
		// Standing on the stairs trigger forces moveY to 1 and rotationY to 85; leaving it
		// restores the rotationY recorded before.
		p.transform.position = st.transform.position;
		Host.Run(0.02f);
		Assert.Equal(new float[] { 1, 85 }, new float[] { ic.moveY, sml.rotationY });
		p.transform.position = Vector3.zero;
		Host.Run(0.02f);
		Assert.Equal(r, sml.rotationY);
		PlayerControlsSwitch.isGamePadStatus = false;
		ic.moveY = 0f;
		// With the pad off and the player away from the stairs, a second collider at the stairs
		// position leaves moveY at 0 for two frames.
		Host.Obj("crate", null, st.transform.position).AddComponent<Collider>();
		Host.Run(0.04f);
		Assert.Equal(0f, ic.moveY);
	}

	// Rule: the finger that began on the look area or a button owns it; other fingers neither steer nor release it, and it releases wherever it lifts.
	[Fact]
	public void FingerOwnership()
	{
		Host.Reset();
		InputControl ic = Player(Host.Obj("Player"));
		// Finger 0 takes fire, finger 1 takes the look area, and finger 2 at 1190,240 takes the
		// button that later shows as zoom.
		Input.SetTouches(T(0, 1190, 160, TouchPhase.Began), T(1, 640, 100, TouchPhase.Began), T(2, 1190, 240, TouchPhase.Began));
		Host.Run(0.02f);
		// A new finger 3 begins on the look area while finger 1 still owns it.
		Input.SetTouches(T(3, 660, 120, TouchPhase.Began), T(1, 640, 100, TouchPhase.Stationary), T(2, 1190, 240, TouchPhase.Stationary), T(0, 1190, 160, TouchPhase.Stationary));
		Host.Run(0.02f);
		Assert.True(ic.fireHold);
		// lookX 5 comes only from finger 1's move from 640 to 645, and finger 3's 40-pixel drag is
		// ignored. Zoom stays held because finger 2 never ended, even though it is missing from
		// this frame and finger 5 is moving over the button.
		Input.SetTouches(T(3, 700, 160, TouchPhase.Moved), T(1, 645, 100, TouchPhase.Moved), T(5, 1190, 250, TouchPhase.Moved));
		Host.Run(0.02f);
		Assert.Equal(5f, ic.lookX);
		Assert.True(ic.zoomHold);
		// Ending fingers 1 and 2 frees the look area and zoom; finger 3 still steers nothing.
		Input.SetTouches(T(1, 645, 100, TouchPhase.Ended), T(2, 1190, 240, TouchPhase.Ended), T(3, 800, 200, TouchPhase.Moved));
		Host.Run(0.02f);
		Assert.Equal(0f, ic.lookX);
		Assert.False(ic.zoomHold);
		// A finger that begins on the free look area now steers it: a move from 600,50 to 610,62
		// gives 10 and 12.
		Input.SetTouches(T(6, 600, 50, TouchPhase.Began));
		Host.Run(0.02f);
		Input.SetTouches(T(6, 610, 62, TouchPhase.Moved));
		Host.Run(0.02f);
		Assert.Equal(new float[] { 10, 12 }, new float[] { ic.lookX, ic.lookY });
		// Finger 7 starts sprint, is dragged down 300 pixels and lifts there; both sprint and
		// crouch end up off.
		Input.SetTouches(T(7, 1100, 600, TouchPhase.Began));
		Host.Run(0.02f);
		Assert.True(ic.sprintHold);
		Input.SetTouches(T(7, 1100, 300, TouchPhase.Moved));
		Host.Run(0.02f);
		Input.SetTouches(T(7, 1100, 300, TouchPhase.Ended));
		Host.Run(0.02f);
		Assert.False(ic.sprintHold || ic.crouchHold);
	}
}
