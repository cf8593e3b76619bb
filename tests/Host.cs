using System;
using UnityEngine;

/// <summary>
/// The tests' share of the engine's part: a clean start, objects built as a scene would hold them,
/// and frames run through the stand-in's loop.
/// </summary>
static class Host
{
	/// <summary>Drops the engine's state and puts the game's static flags back to their first values.</summary>
	public static void Reset()
	{
		EngineLoop.Reset();
		GUIEvents.SwitchGamePadOn = true;
		GUIEvents.AndroidTVOn = true;
		PlayerControlsSwitch.isGamePadStatus = false;
		PlayerControlsSwitch.is_gamePad_dialogue = true;
		MyAudioSettings.background = 1;
		MyAudioSettings.soundEffects = 1;
		MenuTutorial.currentControlIndex = -1;
		MenuTutorial.gamePadDemoShouldPlay = false;
		InputControl.isPickable = false;
		CameraClimber.canClimb = CameraClimber.climbNow = false;
		climbingray.climbUp = climbingray.ClimbDown = false;
		GameStartManger.sniperShowEnd = false;
		IndicatorDistance.isShowingMap = false;
		mainmenu.levelcompmenu = mainmenu.afterdone = false;
		ActivateEnemiesFirst.deadact = false;
		PatrolBehavior.lastState = false;
		MyLogger.log = string.Empty;
		AdsManager.Instance = new AdsManager();
	}

	/// <summary>A new active object, optionally under a parent, at a position, with a tag.</summary>
	public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3), string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Adds a component with its inspector fields set before its Awake runs, as a scene file would:
	/// the object is held inactive while the fields are set.
	/// </summary>
	public static T Add<T>(GameObject go, Action<T> fields = null) where T : Component
	{
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		if (fields != null)
			fields(c);
		go.SetActive(active);
		return c;
	}

	/// <summary>Runs frames of dt seconds until the given seconds have passed (one frame at least).</summary>
	public static void Run(float seconds, float dt = 0.02f)
	{
		int n = Math.Max(1, (int)Math.Round(seconds / dt));
		for (int i = 0; i < n; i++)
			EngineLoop.Frame(dt);
	}
}
