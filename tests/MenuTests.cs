/*
 * Tests the main menu by building scene 1 through Load's builder and working its UI with GUIEvents
 * calls, keys, joystick buttons and axes. Build stores every object and script it makes in static
 * fields, so each load of scene 1 replaces them and the tests read whichever build ran last;
 * PadNav also points ev at a level's GUIEvents. Press, Key and Stick each hold an input for one
 * frame and release it for the next, so each call is one separate push.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// These are refilled by Build on every load of scene 1, so they are only valid after that
	/// load's frames have run.
	/// </summary>
	internal static GameObject ui, live, map, set, quit, sndOn, sndOff, musOn, musOff, loading, hint, mode, tutRoot;
	internal static GameObject[] items;
	internal static GUIEvents ev;
	internal static PlaySound ps;
	internal static PlayerControlsSwitch pcs;
	internal static MenuTutorial tut;
	static Slider slider;

	/// <summary>
	/// O makes an object with the given active state, and B adds a child carrying a Button. C adds
	/// a component on a new object, and Kids makes a parent with k inactive children. On is true
	/// only when button i alone is interactable, which is how the pad highlight is read.
	/// </summary>
	static GameObject O(string n, GameObject p = null, bool on = true) { GameObject g = Host.Obj(n, p); g.SetActive(on); return g; }
	static GameObject B(GameObject p) { GameObject g = O("b", p); g.AddComponent<Button>(); return g; }
	static T C<T>(GameObject p = null) where T : Component { return O("c", p).AddComponent<T>(); }
	static GameObject Kids(string n, GameObject p, int k) { GameObject g = O(n, p); for (int i = 0; i < k; i++) O("k", g, false); return g; }
	static bool On(GameObject[] b, int i) { for (int d = 0; d < b.Length; d++) if (b[d].GetComponent<Button>().interactable != (d == i)) return false; return true; }

	internal static void Load()
	{
		// Build indices 2 and 3 are level1 and level2; levelScenes maps the two map entries onto
		// them.
		EngineLoop.SetBuildList("start", "menu", "level1", "level2");
		EngineLoop.SetSceneBuilder(1, Build);
		SceneManager.LoadScene(1);
	}

	static void Build()
	{
		GameObject s = O("Scripts"), knife = O("Knife");
		ui = O("Canvas");
		live = O("Live", ui); map = O("Map", ui, false); set = O("Set", ui, false); quit = O("Quit", ui, false);
		// The three main menu buttons sit under Live and are the pad highlight's targets.
		items = new[] { B(live), B(live), B(live) };
		sndOn = O("sOn", set); sndOff = O("sOff", set); musOn = O("mOn", set); musOff = O("mOff", set);
		loading = O("Loading", ui, false);
		slider = C<Slider>(loading);
		mode = O("Mode", ui, false);
		ps = Host.Add<PlaySound>(s, p => { p.clickSound = C<AudioSource>(); p.backgroundMusic = C<AudioSource>(); });
		Host.Add<MyAudioSettings>(s);
		Host.Add<GUIlevelManager>(s, g => g.levelScenes = new[] { 2, 3 });
		pcs = Host.Add<PlayerControlsSwitch>(s, p => { p.statusText = C<Text>(); p.gamepad_status = C<Text>(); p.gamepad_dialogue = hint = O("Hint", ui, false); });
		tut = Host.Add<MenuTutorial>(s, t => {
			GameObject pl = O("Player");
			t.inputControl = Host.Add<InputControl>(pl, i => i.touchRect = new Rect[0]);
			pl.AddComponent<FPSPlayer>();
			t.player = pl.transform; t.FPSplayerComponenet = pl.GetComponent<FPSPlayer>();
			t.fpsRigidBodyWalker = pl.AddComponent<FPSRigidBodyWalker>(); t.playerWeapons = pl.AddComponent<PlayerWeapons>();
			t.smoothMouseLook = pl.AddComponent<SmoothMouseLook>();
			tutRoot = O("Tut", null, false);
			t.Joystick = O("Stick", tutRoot); t.completeDialog = O("Done", tutRoot, false); t.GamePadImage = O("PadImg", tutRoot);
			t.InterruptDialog = O("Stop", null, false); t.InterruptDialog.AddComponent<Text>();
			t.NextBtn = O("Next", tutRoot); t.NextBtnPad = O("NextPad", tutRoot); t.axesBoxes = O("Axes", tutRoot);
			// 21 and 24 hidden children serve as the tutorial's hand hints for touch and for the
			// pad.
			t.tutHandParent = Kids("Touch", tutRoot, 21); t.tutHandParentPad = Kids("Pad", tutRoot, 24);
			t.menuObjs = new[] { ui }; t.tutObjs = new[] { tutRoot };
			t.Knife = knife; t.sample = C<Text>();
		});
		Host.Add<MenuGUIManager>(s, m => {
			m.LiveView = live; m.MapView = map; m.SettingsPanel = set; m.QuitPanel = quit;
			m.musicOn = musOn; m.musicOff = musOff; m.soundOn = sndOn; m.soundOff = sndOff;
			m.soldier = O("Soldier", null, false); m.VR_Ad_PopUp = O("Ad", ui, false); m.LevelLoader = slider;
		});
		ev = Host.Add<GUIEvents>(s, e => {
			// SettingsItems holds two null entries.
			e.MainMenu = live; e.MainMenuItems = items; e.Settings = set; e.SettingsItems = new GameObject[2];
			e.Quit = quit; e.QuitItems = new[] { B(quit), B(quit) }; e.Knife = knife;
			e.soundDim = C<Image>().gameObject; e.musicDim = C<Image>().gameObject; e.DimOn = C<Image>(); e.DimOff = C<Image>();
			e.GamePadDialogue = mode; e.JoyStick = B(mode).GetComponent<Button>(); e.Mobile = B(mode).GetComponent<Button>();
		});
	}

	internal static void Press(string b) { Input.SetButton(b, true); Host.Run(0.02f); Input.SetButton(b, false); Host.Run(0.02f); }
	static void Key(KeyCode k) { Input.SetKey(k, true); Host.Run(0.02f); Input.SetKey(k, false); Host.Run(0.02f); }
	internal static void Stick(string a, float v) { Input.SetAxis(a, v); Host.Run(0.02f); Input.SetAxis(a, 0); Host.Run(0.02f); }

	/// <summary>Start, settings and back buttons; back and Escape/joystick 11 from the panels; quit panel pauses music.</summary>
	[Fact]
	public void Panels()
	{
		Host.Reset();
		// A stored 1 makes the loaded menu start the background music.
		PlayerPrefs.SetInt("BackgroundSound", 1);
		Load();
		Host.Run(0.04f);
		Assert.True(ps.backgroundMusic.isPlaying);
		ev.MenuStartButton_Click();
		Assert.True(map.activeSelf && !live.activeSelf);
		ev.MenuBackButton_Click();
		Assert.True(live.activeSelf && !map.activeSelf && ps.backgroundMusic.isPlaying);
		ev.MenuSettings_click();
		Assert.True(set.activeSelf && !live.activeSelf);
		// Joystick button 11 backs out of settings; Escape from the live menu opens quit and stops
		// the music.
		Press("joystick button 11");
		Assert.True(live.activeSelf && !set.activeSelf);
		Key(KeyCode.Escape);
		Assert.True(quit.activeSelf && !live.activeSelf && !ps.backgroundMusic.isPlaying);
	}

	/// <summary>Sound and music toggles, their prefs, the click obeying SFX, and a reloaded menu reading the prefs.</summary>
	[Fact]
	public void Audio()
	{
		Host.Reset();
		Load();
		Host.Run(0.04f);
		// The music is started by hand so that turning it off can be seen.
		ps.backgroundMusic.Play();
		ev.MenuSound_click(false);
		Assert.True(ps.clickSound.isPlaying && sndOff.activeSelf && !sndOn.activeSelf);
		ps.clickSound.Stop();
		ev.MenuMusic_click(false);
		Assert.True(!ps.clickSound.isPlaying && !ps.backgroundMusic.isPlaying && musOff.activeSelf && !musOn.activeSelf);
		// The default of 9 shows that both prefs were written as 0, not left missing.
		Assert.Equal(0, PlayerPrefs.GetInt("SFX", 9) + PlayerPrefs.GetInt("BackgroundSound", 9));
		// The statics are forced back to 1 before the reload, so reading 0 afterwards shows the
		// menu took them from the prefs.
		MyAudioSettings.soundEffects = MyAudioSettings.background = 1;
		SceneManager.LoadScene(1);
		Host.Run(0.04f);
		Assert.Equal(0, MyAudioSettings.soundEffects + MyAudioSettings.background);
		Assert.True(sndOff.activeSelf && !sndOn.activeSelf && musOff.activeSelf && !musOn.activeSelf);
		ev.MenuMusic_click(true);
		ev.MenuSound_click(true);
		Assert.True(ps.backgroundMusic.isPlaying && sndOn.activeSelf && musOn.activeSelf && !sndOff.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("SFX") + PlayerPrefs.GetInt("BackgroundSound"));
	}

	/// <summary>"MenuWindow" = "Level" opens the map; play loads the preselected level 1 and the slider follows the load.</summary>
	[Fact]
	public void LevelLoad()
	{
		Host.Reset();
		PlayerPrefs.SetString("MenuWindow", "Level");
		Load();
		Host.Run(0.04f);
		// The pref is read once and deleted, so a later menu load opens the live view.
		Assert.True(map.activeSelf && !live.activeSelf && !PlayerPrefs.HasKey("MenuWindow"));
		ev.MapPlay_click();
		Assert.True(loading.activeSelf);
		Host.Run(0.04f);
		// Mid-load the slider sits between 0.01 and 0.99 while the loaded scene is still "menu";
		// level1, the preselected level, arrives a few frames later.
		Assert.InRange(slider.value, 0.01f, 0.99f);
		Assert.Equal("menu", Application.loadedLevelName);
		Host.Run(0.04f);
		Assert.Equal("level1", Application.loadedLevelName);
	}

	/// <summary>The pad highlight in the menu runs settings, whose music toggle follows the store, and restarts on the menu and quit dialog; in a level's pause it wraps to Menu, which loads the menu.</summary>
	[Fact]
	public void PadNav()
	{
		Host.Reset();
		PlayerPrefs.SetInt("BackgroundSound", 1);
		Load();
		Input.SetJoystickNames("Pad");
		Host.Run(0.04f);
		// With a pad connected, the highlight starts on the first item.
		Assert.True(On(items, 0));
		Stick("Horizontal", 1f);
		Assert.True(On(items, 1) && MenuTutorial.currentControlIndex == 0);
		Press("joystick button 0");
		Assert.True(set.activeSelf && !live.activeSelf);
		// After a 0.4 s wait in settings, a press toggles the music and its pref drops from 1 to
		// 0.
		Host.Run(0.4f);
		Press("joystick button 0");
		Assert.Equal(0, PlayerPrefs.GetInt("BackgroundSound"));
		Stick("Vertical", 1f);
		Press("joystick button 11");
		// Back on the live menu one right push lands on item 1 again, so the highlight restarted
		// at item 0.
		Stick("Horizontal", 1f);
		Assert.True(On(items, 1));
		Key(KeyCode.Escape);
		Stick("Horizontal", 1f);
		// The quit dialog's highlight likewise starts at its first button, and one right push
		// moves it to the second.
		Assert.True(quit.activeSelf && On(ev.QuitItems, 1));
		GameObject[] pi = null;
		GameObject hp = null;
		// Scene 3 gets a pause panel with three buttons, a health panel and its own GUIEvents,
		// which replaces ev.
		EngineLoop.SetSceneBuilder(3, () => {
			GameObject s = O("S"), p = O("Pause", null, false);
			pi = new[] { B(p), B(p), B(p) };
			hp = O("Health");
			Host.Add<PlaySound>(s, x => x.clickSound = C<AudioSource>());
			Host.Add<LevelControl>(s, l => l.pausePanel = p);
			Host.Add<HealthScript>(s, h => h.healthPanel = hp);
			ev = Host.Add<GUIEvents>(s, e => {
				e.pause = p; e.pauseItems = pi; e.healthPanel = hp;
				e.gameOver = e.gameComplete = e.videoFailed = O("x", null, false);
				e.gameOverItems = e.gameCompleteItems = new[] { B(s), B(s) };
			});
		});
		SceneManager.LoadScene(3);
		Host.Run(0.04f);
		// Before any pause, button 0 hides the health panel.
		Press("joystick button 0");
		Assert.False(hp.activeSelf);
		ev.Pause();
		Host.Run(0.02f);
		Assert.True(On(pi, 0));
		// From the first pause button, one push down wraps to the third, and pressing it loads the
		// menu with time back at 1.
		Stick("Vertical", -1f);
		Assert.True(On(pi, 2));
		Press("joystick button 0");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>Quit dialog: no returns to the live menu with music; yes quits with the system screen timeout.</summary>
	[Fact]
	public void Quit()
	{
		Host.Reset();
		Load();
		Host.Run(0.04f);
		Key(KeyCode.Escape);
		Assert.True(quit.activeSelf);
		ev.MenuQuitNo_click();
		Assert.True(live.activeSelf && !quit.activeSelf && ps.backgroundMusic.isPlaying && !Application.quitCalled);
		// The timeout is set to -1 first so the reset to the system setting is visible.
		Screen.sleepTimeout = -1;
		ev.MenuQuitYes_click();
		Assert.True(Application.quitCalled);
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}

	/// <summary>The three link buttons open their pages.</summary>
	[Fact]
	public void Links()
	{
		Host.Reset();
		Load();
		Host.Run(0.04f);
		// Only the start of each opened address is checked.
		ev.OpenFacebookPageUrl();
		Assert.StartsWith("https://www.facebook.com/", Application.openedURL);
		ev.CASVR_Link_Click();
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
		ev.More_Click();
		Assert.StartsWith("https://play.google.com/store/apps/dev?id=", Application.openedURL);
	}

	/// <summary>Rule: the pad wraps both ways in the main menu (small left pushes ignored) and over the unlocked levels on the map, whose first push goes to level 2.</summary>
	[Fact]
	public void Wrap()
	{
		Host.Reset();
		PlayerPrefs.SetInt("UnlockedLevel", 2);
		Load();
		Input.SetJoystickNames("Pad");
		Host.Run(0.04f);
		// A push of -0.15 moves nothing, -0.5 wraps from the first item to the third, and 0.5
		// wraps back.
		Stick("Horizontal", -0.15f);
		Assert.True(On(items, 0));
		Stick("Horizontal", -0.5f);
		Assert.True(On(items, 2));
		Stick("Horizontal", 0.5f);
		Assert.True(On(items, 0));
		ev.MenuStartButton_Click();
		// On the map the first right push selects level 2; two left pushes then go to level 1 and
		// wrap back to level 2.
		Stick("Horizontal", 1f);
		Stick("Horizontal", -1f);
		Stick("Horizontal", -1f);
		// The first press still leaves the menu loaded; the second loads level2 a few frames
		// later.
		Press("joystick button 0");
		Assert.Equal(1, Application.loadedLevel);
		Press("joystick button 0");
		Host.Run(0.04f);
		Assert.Equal("level2", Application.loadedLevelName);
		SceneManager.LoadScene(1);
		Host.Run(0.04f);
		ev.MenuStartButton_Click();
		// Two right pushes select level 2 and then wrap to level 1, so touch play loads level1.
		for (int i = 0; i < 2; i++)
			Stick("Horizontal", 1f);
		ev.MapPlay_click();
		Host.Run(0.08f);
		Assert.Equal("level1", Application.loadedLevelName);
	}

	/// <summary>Rule: no level unlocked leaves none selected; touch or pad play loads nothing and the menu still answers Escape.</summary>
	[Fact]
	public void NoLevel()
	{
		Host.Reset();
		PlayerPrefs.SetInt("UnlockedLevel", 0);
		Load();
		Input.SetJoystickNames("Pad");
		Host.Run(0.04f);
		ev.MenuStartButton_Click();
		// With nothing unlocked, touch play, a push and two presses load nothing and never show
		// the loading panel; Escape from the map still returns to the live menu.
		ev.MapPlay_click();
		Stick("Horizontal", 1f);
		Press("joystick button 0");
		Press("joystick button 0");
		Assert.True(Application.loadedLevel == 1 && !loading.activeSelf);
		Key(KeyCode.Escape);
		Assert.True(live.activeSelf && !map.activeSelf);
	}
}
