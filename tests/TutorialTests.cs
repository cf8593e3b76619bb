/*
 * Drives the loaded menu through gamepad connects and disconnects, control-mode buttons and the
 * tutorial demo. Input.SetJoystickNames simulates pads, and Host.Run lets the components react to
 * each change. MenuTests.Load supplies the shared menu objects, and the tests read static flags on
 * PlayerControlsSwitch, GUIEvents and MenuTutorial, so every test begins with Host.Reset. Touch
 * and pad demos are checked step by step, including the timed return to the menu after completion
 * or interruption.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>Pad status texts and colours, the touch choice in "GameControls", the dialogues and mode buttons per mode.</summary>
	[Fact]
	public void Mode()
	{
		Host.Reset();
		// Touch controls start off in the saved preference, so the first frame shows the pad hint
		// without touch mode.
		PlayerPrefs.SetInt("GameControls", 0);
		MenuTests.Load();
		Host.Run(0.04f);
		PlayerControlsSwitch p = MenuTests.pcs;
		GUIEvents e = MenuTests.ev;
		Assert.True(MenuTests.hint.activeSelf && !PlayerControlsSwitch.is_gamePad_dialogue && !p.isTouchControls);
		Assert.Equal("Gamepad : Disonnected!", p.gamepad_status.text);
		Assert.Equal(Color.red, p.gamepad_status.color);
		Assert.True(MenuTests.mode.activeSelf && e.Mobile.interactable && e.JoyStick.interactable);
		// Setting isTouchControls writes the GameControls preference at once, before any frame is
		// run.
		p.isTouchControls = true;
		Assert.Equal(1, PlayerPrefs.GetInt("GameControls"));
		// A named pad turns touch off and disables the JoyStick button, and both status texts
		// switch to green Connected.
		Input.SetJoystickNames("Pad");
		Host.Run(0.02f);
		Assert.True(PlayerControlsSwitch.isGamePadStatus && !p.isTouchControls && !GUIEvents.AndroidTVOn && !e.JoyStick.interactable);
		Assert.Equal("Connected!", p.statusText.text);
		Assert.Equal("Gamepad : Connected!", p.gamepad_status.text);
		Assert.Equal(Color.green, p.gamepad_status.color);
		// Removing all names reverses this and brings touch controls back.
		Input.SetJoystickNames();
		Host.Run(0.02f);
		Assert.True(!PlayerControlsSwitch.isGamePadStatus && p.isTouchControls && e.JoyStick.interactable);
		Input.SetJoystickNames("Pad");
		Host.Run(0.02f);
		// A list holding only an empty name counts as disconnected, the same as no names at all.
		Input.SetJoystickNames("");
		Host.Run(0.02f);
		Assert.True(!PlayerControlsSwitch.isGamePadStatus && p.isTouchControls && e.JoyStick.interactable);
		Assert.Equal("Disonnected!", p.statusText.text);
		Assert.Equal(Color.red, p.gamepad_status.color);
		// After GamePadOff a newly connected pad is not reported and the mode panel stays hidden,
		// leaving JoyStick selectable and Mobile not.
		e.GamePadOff();
		Input.SetJoystickNames("Pad");
		Host.Run(0.02f);
		Assert.True(!PlayerControlsSwitch.isGamePadStatus && !GUIEvents.AndroidTVOn && !MenuTests.mode.activeSelf);
		Assert.True(e.JoyStick.interactable && !e.Mobile.interactable);
		// AndroidTVOn and SwitchGamePadOn exclude each other: turning one on clears the other.
		e.AdnroidTVOn();
		Assert.True(GUIEvents.AndroidTVOn && !GUIEvents.SwitchGamePadOn);
		e.GamePadOn();
		Assert.True(GUIEvents.SwitchGamePadOn && !GUIEvents.AndroidTVOn);
	}

	/// <summary>The touch demo runs its steps to the complete dialog and restores menu and pose; pad (dis)connection interrupts.</summary>
	[Fact]
	public void Demo()
	{
		Host.Reset();
		MenuTests.Load();
		Host.Run(0.04f);
		MenuTutorial t = MenuTests.tut;
		GameObject menu = MenuTests.ui, tut = MenuTests.tutRoot, stop = t.InterruptDialog;
		// With no pad the demo uses the touch hand, hides the menu and leaves controls unlocked.
		MenuTests.ev.StartDemoGamePlay();
		Assert.True(t.demoStarted && t.tutHandParent.activeSelf && !t.GamePadImage.activeSelf && !t.tutHandParentPad.activeSelf);
		Assert.True(!menu.activeSelf && tut.activeSelf && t.tutText[0].activeSelf && !InputControl.instance.lockControls);
		// Player position and look angle are moved away from their start so that the reset after
		// completion can be checked.
		t.player.position = new Vector3(5, 0, 0);
		t.smoothMouseLook.rotationX = 40;
		// Six advances walk through texts 1 to 6, each showing its own text and hand and hiding
		// the previous text.
		for (int i = 1; i < 7; i++)
		{
			t.NextControl();
			Assert.True(t.tutText[i].activeSelf && t.tutHand[i].activeSelf && !t.tutText[i - 1].activeSelf);
		}
		// A seventh advance opens the complete dialog and locks controls. One second later the
		// demo is torn down and the player is restored.
		t.NextControl();
		Assert.True(t.completeDialog.activeSelf && InputControl.instance.lockControls && !t.NextBtn.activeSelf);
		Host.Run(1f);
		Assert.True(!t.demoStarted && menu.activeSelf && !tut.activeSelf && !t.completeDialog.activeSelf && t.tutText[0].activeSelf);
		Assert.True(t.player.position == Vector3.zero && t.smoothMouseLook.rotationX == 0f);
		MenuTests.ev.StartDemoGamePlay();
		for (int i = 0; i < 6; i++)
			t.NextControl();
		// Holding joystick button 0 during the final advance ends the demo straight away, without
		// the complete dialog.
		Input.SetButton("joystick button 0", true);
		t.NextControl();
		Input.SetButton("joystick button 0", false);
		Assert.True(!t.demoStarted && menu.activeSelf && !t.completeDialog.activeSelf);
		Host.Run(0.02f);
		// A pad that connects while no demo runs must not show the interrupt dialog.
		Input.SetJoystickNames("Pad");
		Host.Run(0.02f);
		Assert.False(stop.activeSelf);
		Input.SetJoystickNames();
		Host.Run(0.02f);
		MenuTests.ev.StartDemoGamePlay();
		// A pad that connects mid-demo shows the interrupt message, and after two seconds the menu
		// returns.
		Input.SetJoystickNames("Pad");
		Host.Run(0.02f);
		Assert.True(stop.activeSelf && t.demoStarted);
		Assert.Equal("Your GamePad Is connected", stop.GetComponent<UnityEngine.UI.Text>().text);
		Host.Run(2f);
		Assert.True(!stop.activeSelf && !t.demoStarted && menu.activeSelf);
		// With a pad connected the pad demo starts. A horizontal stick push moves from pad text 0
		// to 1 and hides the axis boxes.
		MenuTests.ev.StartDemoGamePlay();
		Assert.True(MenuTutorial.gamePadDemoShouldPlay && t.GamePadImage.activeSelf && t.tutHandParentPad.activeSelf && !t.tutHandParent.activeSelf);
		MenuTests.Stick("Horizontal", 1f);
		Assert.True(t.tutTextPad[1].activeSelf && !t.tutTextPad[0].activeSelf && !t.axesBoxes.activeSelf);
		// Disconnecting during the pad demo interrupts it in the same way, with the disconnected
		// text.
		Input.SetJoystickNames("");
		Host.Run(0.02f);
		Assert.Equal("Your GamePad Is disconnected", stop.GetComponent<UnityEngine.UI.Text>().text);
		Host.Run(2f);
		Assert.True(!stop.activeSelf && !t.demoStarted && menu.activeSelf);
	}

	/// <summary>Rule: each pad step waits for its own input, and presses while an advance is pending queue no other.</summary>
	[Fact]
	public void PadSteps()
	{
		Host.Reset();
		MenuTests.Load();
		Input.SetJoystickNames("Pad");
		Host.Run(0.04f);
		MenuTutorial t = MenuTests.tut;
		MenuTests.ev.StartDemoGamePlay();
		// The stick and then buttons 0, 3 and 6 each advance one step, reaching index 4.
		MenuTests.Stick("Horizontal", 1f);
		MenuTests.Press("joystick button 0");
		MenuTests.Press("joystick button 3");
		MenuTests.Press("joystick button 6");
		Assert.Equal(4, MenuTutorial.currentControlIndex);
		// These four inputs bring the index only to 7 after two seconds, so one press made while
		// an advance was pending adds no step.
		MenuTests.Stick("3rd axis", 1f);
		MenuTests.Press("joystick button 5");
		MenuTests.Press("joystick button 0");
		MenuTests.Press("joystick button 0");
		Host.Run(2f);
		Assert.True(MenuTutorial.currentControlIndex == 7 && t.tutTextPad[7].activeSelf && !t.completeDialog.activeSelf);
		// Console.Error is captured so that any exception text written while the last step is
		// pressed twice can be searched.
		System.IO.TextWriter err = System.Console.Error;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetError(log);
		MenuTests.Press("joystick button 2");
		MenuTests.Press("joystick button 2");
		Host.Run(1f);
		// The stream is restored before asserting, so a failing assertion does not leave it
		// redirected.
		System.Console.SetError(err);
		// The double press on the last step must open the complete dialog without an
		// IndexOutOfRange in the error output.
		Assert.True(t.completeDialog.activeSelf);
		Assert.DoesNotContain("IndexOutOfRange", log.ToString());
	}
}
