/*
 * Scripts one run of the game with EngineLoop as the engine: five scene names go into the build
 * list, the menu (index 1) and the level (index 4) get builder methods, and frames of 0.02 s are
 * stepped by hand. Main loads the menu, clicks through GUIEvents, prints panel states and saved
 * settings, then starts the selected level's async load. In the level it walks the player into the
 * enemy's trigger and steps until the player dies or 3000 frames pass. The static fields are set
 * by the builders, so Main reads each one only after its scene is built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It registers the build list, builds the menu and a level
/// scene from the game's classes, feeds a few inputs, runs frames and prints what the game did.
/// </summary>
static class Program
{
	static MenuGUIManager menu;
	static GUIEvents events;
	static FPSPlayer player;
	static LevelControl level;

	static void Main()
	{
		EngineLoop.SetBuildList("Splash", "menu", "Demo", "cutscene", "level1");
		// Index 1 names "menu" and index 4 names "level1" in the list above; no other scene has a
		// builder.
		EngineLoop.SetSceneBuilder(1, BuildMenu);
		EngineLoop.SetSceneBuilder(4, BuildLevel);
		Application.LoadLevel(1);
		Frames(0.1f);
		Console.WriteLine("scene: " + Application.loadedLevelName + ", live view shown: " + menu.LiveView.activeSelf);

		events.MenuSettings_click();
		Console.WriteLine("settings panel shown: " + menu.SettingsPanel.activeSelf);
		events.MenuSound_click(false);
		Console.WriteLine("sound off: SFX saved as " + PlayerPrefs.GetInt("SFX") + ", off icon shown: " + menu.soundOff.activeSelf);
		events.MenuBackButton_Click();
		events.MenuStartButton_Click();
		// The count comes from the "UnlockedLevel" key, which GUIlevelManager.Awake creates as 1
		// when it is missing.
		Console.WriteLine("map shown: " + menu.MapView.activeSelf + ", unlocked levels: " + GUIlevelManager.instance.NumberOfUnlockedLevels);
		events.MapPlay_click();
		// The first short wait reads the loader slider while the load is under way; the second
		// gives the load time to reach the level.
		Frames(0.04f);
		Console.WriteLine("loading: slider at " + menu.LevelLoader.value);
		Frames(0.1f);
		Console.WriteLine("level loaded: " + Application.loadedLevelName);

		Transform body = player.transform;
		// The body starts at z -40. Its 1-deep box starts to overlap the trigger's unit box,
		// centred at z -25, once z passes about -26. The loop stops at -25.25 with the body
		// inside.
		for (float z = body.position.z; z < -25f; z += 0.25f) {
			body.position = new Vector3(0f, 0f, z);
			EngineLoop.Frame(0.02f);
		}
		Console.WriteLine("player walked into the trigger; enemy woken: " + GameObject.Find("Enemy").GetComponent<EnemyAIGate>().amIActive());
		float shown = player.hitPoints;
		// At most 3000 frames of 0.02 s, which is 60 s of game time, unless the player dies first.
		for (int i = 0; i < 3000 && !player.dead; i++) {
			// Once the enemy has closed in, the player steps toward it, into its attack distance.
			if (i > 700 && body.position.z < -24f)
				body.position += new Vector3(0f, 0f, 0.05f);
			EngineLoop.Frame(0.02f);
			// shown holds the last printed value, so each change in hitPoints prints one line.
			if (player.hitPoints != shown) {
				shown = player.hitPoints;
				Console.WriteLine(string.Format("t={0:0.00}s enemy fired: player hit points {1}", Time.time, shown));
			}
		}
		// FPSPlayer.ApplyDamage sends Failed at 0 hit points, which shows gameOverPanel and sets
		// locked.
		Console.WriteLine("player dead: " + player.dead + ", game over shown: " + level.gameOverPanel.activeSelf + ", level locked: " + level.locked);
	}

	/// <summary>
	/// Steps 0.02 s frames while their float sum stays below seconds, so a multiple of 0.02 can run
	/// one frame more than the quotient: 0.1 gives five or six.
	/// </summary>
	static void Frames(float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.02f)
			EngineLoop.Frame(0.02f);
	}

	/// <summary>
	/// A bare object used as a panel: scripts switch it with SetActive and Main reads activeSelf.
	/// </summary>
	static GameObject Panel(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go, Action<T> fields) where T : Component
	{
		// In Unity a component on an inactive object gets no Awake until the object is activated,
		// so fields filled between the two SetActive calls are in place before the component first
		// runs; the object ends active whatever it was before.
		go.SetActive(false);
		T c = go.AddComponent<T>();
		fields(c);
		go.SetActive(true);
		return c;
	}

	static void BuildMenu()
	{
		GameObject audio = new GameObject("Audio");
		audio.AddComponent<MyAudioSettings>();
		// PlaySound.Start calls BgMusicCheck, which reads backgroundMusic, so both sources must be
		// set here.
		Add<PlaySound>(audio, s => { s.clickSound = audio.AddComponent<AudioSource>(); s.backgroundMusic = audio.AddComponent<AudioSource>(); });
		// Level 1 maps to levelScenes[0], build index 4, which is "level1".
		Add<GUIlevelManager>(new GameObject("Levels"), l => l.levelScenes = new int[] { 4 });
		GameObject loaderBar = Panel("LoadingBar", false);
		GameObject loader = new GameObject("LevelLoader");
		loader.transform.parent = loaderBar.transform;
		menu = Add<MenuGUIManager>(new GameObject("Menu"), m => {
			m.LiveView = Panel("LiveView");
			m.MapView = Panel("MapView", false);
			m.SettingsPanel = Panel("Settings", false);
			m.QuitPanel = Panel("Quit", false);
			m.musicOn = Panel("MusicOn");
			m.musicOff = Panel("MusicOff");
			m.soundOn = Panel("SoundOn");
			m.soundOff = Panel("SoundOff");
			m.soldier = Panel("Soldier", false);
			m.VR_Ad_PopUp = Panel("AdPopUp", false);
			m.LevelLoader = loader.AddComponent<Slider>();
		});
		events = Add<GUIEvents>(new GameObject("GUI"), g => {
			// Both fields share one empty array, so there are no menu or quit items.
			g.MainMenuItems = g.QuitItems = new GameObject[0];
			g.Knife = Panel("Knife");
			g.GamePadDialogue = Panel("GamePadDialogue");
			g.JoyStick = new GameObject("JoyStick").AddComponent<Button>();
			g.Mobile = new GameObject("Mobile").AddComponent<Button>();
		});
	}

	static void BuildLevel()
	{
		level = Add<LevelControl>(new GameObject("LevelControl"), l => {
			l.pausePanel = Panel("Pause", false);
			l.gameOverPanel = Panel("GameOver", false);
			l.gameCompletePanel = Panel("Complete", false);
			l.videoDialogPanel = Panel("VideoDialog", false);
			l.mapPanel = Panel("Map", false);
		});
		// With no cover points, GetClosestCoverPoint always leaves selectedPoint null.
		new GameObject("CoverPoints").AddComponent<EnemiesCoverPointsManager>().coverPoints = new CoverPoint[0];

		GameObject body = new GameObject("Player");
		// CameraClimber matches the player by this tag.
		body.tag = "Player";
		body.transform.position = new Vector3(0f, 0f, -40f);
		// The box centre is lifted 1 up and the box is 2 high, so it spans y 0 to 2 above the
		// body's position.
		body.AddComponent<Collider>().center = new Vector3(0f, 1f, 0f);
		body.GetComponent<Collider>().size = new Vector3(1f, 2f, 1f);
		// FPSPlayer.Awake caches this InputControl and its Update reads zoomHold, so InputControl
		// must be added first.
		Add<InputControl>(body, c => c.touchRect = new Rect[0]);
		player = body.AddComponent<FPSPlayer>();
		GameObject eyes = new GameObject("FPSCamera");
		eyes.tag = "FPSCamera";
		eyes.transform.parent = body.transform;
		eyes.transform.localPosition = new Vector3(0f, 2.9f, 0f);
		eyes.AddComponent<SmoothMouseLook>();

		GameObject enemy = new GameObject("Enemy");
		enemy.transform.position = new Vector3(0f, 0f, 8f);
		// A 180° turn about y points the enemy's forward along -z, toward the player.
		enemy.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<AnimationController>();
		enemy.AddComponent<CharacterDamage>();
		GameObject gun = new GameObject("Gun");
		gun.transform.parent = enemy.transform;
		gun.transform.localPosition = new Vector3(0f, 0.5f, 0f);
		gun.transform.localRotation = Quaternion.identity;
		// The gun sits 0.5 up with no local turn, so a.forward faces where the enemy faces.
		Add<EnemyAttack>(enemy, a => { a.forward = gun.transform; a.muzzle = Panel("Muzzle", false); a.bulletTracer = gun.AddComponent<ParticleEmitter>(); });
		Add<EnemyAIGate>(enemy, e => { e.Player = eyes.transform; e.t = enemy.transform; });

		GameObject zone = new GameObject("TriggerZone");
		GameObject trigger = new GameObject("Trigger");
		trigger.transform.parent = zone.transform;
		// A unit box centred at (0, 1, -25). Because it is a trigger, its overlaps send
		// OnTriggerEnter and OnTriggerStay rather than collision messages.
		trigger.transform.position = new Vector3(0f, 1f, -25f);
		trigger.AddComponent<Collider>().isTrigger = true;
		Add<ActivateEnemies>(trigger, a => a.enemies = new GameObject[] { enemy });
	}
}
