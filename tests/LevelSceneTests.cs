using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSceneTests
{
	class Rec : MonoBehaviour
	{
		public string got = "";
		void ShowInstruction(int id) { got += id; }
		void GamePaused(bool p) { got += p; }
	}

	static int Scene() { return SceneManager.GetActiveScene().buildIndex; }

	// Health bar bands, typed texts, Escape pause with one ad, resume, restart, doors, next level by name, continue, home.
	[Fact]
	public void LevelHud()
	{
		Host.Reset();
		EngineLoop.SetBuildList("Splash", "menu", "Mission4");
		TextAnimation ta = null;
		Text[] tx = new Text[5];
		// The builder reassigns ta and tx each time scene 2 loads, so after a restart or a later
		// load they point at the new objects.
		EngineLoop.SetSceneBuilder(2, () => {
			GameObject u = Host.Obj("u"), pl = Host.Obj("pl");
			GameObject[] o = new GameObject[5];
			for (int i = 0; i < 5; i++) {
				o[i] = Host.Obj("o" + i);
				tx[i] = o[i].AddComponent<Text>();
			}
			// The pause dialog, the more-missions text and the door replacement start hidden,
			// while the objective panel and the door start shown.
			o[0].SetActive(false);
			o[2].SetActive(false);
			o[4].SetActive(false);
			Host.Add<InputControl>(pl, c => c.touchRect = new Rect[0]);
			FPSPlayer f = Host.Add<FPSPlayer>(pl);
			pl.AddComponent<SmoothMouseLook>();
			ta = Host.Add<TextAnimation>(u, t => {
				t.objfps = f; t.pauseDialog = o[0]; t.objectivecompl = o[1]; t.moremissiontext = o[2];
				t.camerafp = pl; t.objpanel = o[1]; t.panelgui = o[2];
				t.doorb = t.doorcube = t.doordef = o[3]; t.doorrepl = o[4];
				t.TextArea = tx[0]; t.stringsarray = new[] { "Go" };
				t.healthimages1 = u.AddComponent<Image>(); t.healthimage2 = u.AddComponent<Image>(); t.healthimage3 = u.AddComponent<Image>();
			});
			Host.Add<WriteTextSingle>(u, t => { t.TextArea1 = tx[1]; t.stringsarray = new[] { "Hey" }; });
			Host.Add<WriteText>(u, t => { t.TextArea1 = tx[2]; t.TextArea2 = tx[3]; t.TextArea3 = tx[4]; t.stringsarray = new[] { "ab", "cd", "xyz" }; });
		});
		SceneManager.LoadScene(2);
		Host.Run(0.04f);
		Image[] im = { ta.healthimages1, ta.healthimage2, ta.healthimage3 };
		// Sets hitPoints, runs one frame, and requires only image i to be enabled, with the given
		// fill: 750 gives the first image at 0.8, 450 the second at 0.6 and 150 the third at 0.1.
		Action<float, int, float> bar = (hp, i, fill) => {
			ta.objfps.hitPoints = hp;
			Host.Run(0.02f);
			Assert.True(im[i].enabled && !im[(i + 1) % 3].enabled && !im[(i + 2) % 3].enabled);
			Assert.Equal(fill, im[i].fillAmount);
		};
		bar(750f, 0, 0.8f);
		bar(450f, 1, 0.6f);
		bar(150f, 2, 0.1f);
		// Partway through, each typed text shows just its first letter; 0.2 s later all five are
		// complete.
		Host.Run(0.16f);
		Assert.Equal(new[] { "G", "H", "a", "c", "x" }, Array.ConvertAll(tx, t => t.text));
		Host.Run(0.2f);
		Assert.Equal(new[] { "Go", "Hey", "ab", "cd", "xyz" }, Array.ConvertAll(tx, t => t.text));
		// Escape is held for 0.2 s, about ten frames, yet it opens the pause dialog, stops time
		// and counts exactly one ad.
		Input.SetKey(KeyCode.Escape, true);
		Host.Run(0.2f);
		Assert.True(ta.pauseDialog.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, AdsManager.Instance.unityAdCount);
		ta.resume();
		Assert.False(ta.pauseDialog.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// After resume, Escape is released and pressed again in two frames in a row and then stays
		// held; the dialog stays closed and the time scale stays at 1.
		for (int i = 0; i < 2; i++) {
			Input.SetKey(KeyCode.Escape, false);
			Input.SetKey(KeyCode.Escape, true);
			Host.Run(0.02f);
		}
		Host.Run(0.2f);
		Assert.True(!ta.pauseDialog.activeSelf && Time.timeScale == 1f);
		ta.doorfunc();
		Assert.True(!ta.doorb.activeSelf && ta.doorrepl.activeSelf);
		TextAnimation old = ta;
		ta.restart();
		Host.Run(0.04f);
		Assert.NotSame(old, ta);
		// On a scene named "Mission4", nextlevel sets afterdone, shows the more-missions text,
		// hides the objective and leaves levelcompmenu false. The menu loads between 1.9 s and 2.1
		// s later.
		ta.nextlevel();
		Assert.True(mainmenu.afterdone && ta.moremissiontext.activeSelf && !ta.objectivecompl.activeSelf && !mainmenu.levelcompmenu);
		Host.Run(1.9f);
		Assert.Equal(2, Scene());
		Host.Run(0.2f);
		Assert.Equal(1, Scene());
		// Renaming scene 2 changes what nextlevel does: it sets levelcompmenu, restores the time
		// scale from 0 and loads the menu by the next frame.
		EngineLoop.SetBuildList("Splash", "menu", "Mission1 Objective1");
		SceneManager.LoadScene(2);
		Host.Run(0.04f);
		Time.timeScale = 0f;
		ta.nextlevel();
		Assert.True(mainmenu.levelcompmenu && Time.timeScale == 1f);
		Host.Run(0.02f);
		Assert.Equal(1, Scene());
		SceneManager.LoadScene(2);
		Host.Run(0.04f);
		// Both scripts are switched off first, so continuebutton is seen to turn them back on.
		ta.camerafp.GetComponent<SmoothMouseLook>().enabled = ta.objfps.GetComponent<InputControl>().enabled = false;
		ta.continuebutton();
		Assert.True(ta.camerafp.GetComponent<SmoothMouseLook>().enabled && ta.objfps.GetComponent<InputControl>().enabled && !ta.objpanel.activeSelf && ta.panelgui.activeSelf);
		Time.timeScale = 0f;
		ta.home();
		Host.Run(0.02f);
		Assert.Equal(1, Scene());
		Assert.Equal(1f, Time.timeScale);
	}

	// HQ instructions sent upwards, controls locked, skip and sniper camera on, its animation at 17 s unless the show ended.
	[Fact]
	public void HqInstructions()
	{
		Host.Reset();
		GameObject hq = Host.Obj("hq"), sn = Host.Obj("sn", null, default(Vector3), "SniperCamera"), skip = Host.Obj("skip");
		Rec r = Host.Add<Rec>(hq);
		Camera cam = sn.AddComponent<Camera>();
		Animator an = sn.AddComponent<Animator>();
		cam.enabled = false;
		skip.SetActive(false);
		Host.Add<InputControl>(Host.Obj("pl"), c => c.touchRect = new Rect[0]);
		GHQCommunication g = Host.Add<GHQCommunication>(Host.Obj("g", hq), c => {
			c.skip = skip;
			c.ground_instructions = new[] { new Instruction { instructionID = 3 }, new Instruction { instructionID = 5 } };
			c.heli_instructions = new[] { new Instruction { instructionID = 7 } };
		});
		Host.Run(0.02f);
		// The first ground queue sends 3 then 5 up to the parent, locks the controls, shows skip
		// and enables the sniper camera.
		g.UpdateGroundInstructionQueue();
		Assert.Equal("35", r.got);
		Assert.True(InputControl.instance.lockControls && skip.activeSelf && cam.enabled);
		// The sniperShow flag is set between 16.9 s and 17.1 s after the queue. When sniperShowEnd
		// is set before a second queue, the flag is not set even after 17.1 s.
		Host.Run(16.9f);
		Assert.False(an.GetBool("sniperShow"));
		Host.Run(0.2f);
		Assert.True(an.GetBool("sniperShow"));
		an.SetBool("sniperShow", false);
		g.UpdateGroundInstructionQueue();
		GameStartManger.sniperShowEnd = true;
		Host.Run(17.1f);
		Assert.False(an.GetBool("sniperShow"));
		// The second queue repeated 3 and 5, so the heli instruction 7 and the pause flag give
		// "35357True".
		g.UnLockControls();
		g.UpdateHeliInstructionQueue();
		g.PauseGHQ(true);
		Assert.False(InputControl.instance.lockControls);
		Assert.Equal("35357True", r.got);
	}

	// 5 s, 15 s, 7 s stages, then fade and scene 4; skip loads scene 4 at once.
	[Fact]
	public void Cutscene()
	{
		Host.Reset();
		GameObject[] o = new GameObject[5];
		// Each call makes five fresh objects (current, changed, drop, fade, skip) and a cutscene1
		// that uses them, then runs one frame.
		Func<bool, cutscene1> make = skip => {
			for (int i = 0; i < 5; i++)
				o[i] = Host.Obj("o" + i);
			o[3].SetActive(false);
			o[4].SetActive(!skip);
			cutscene1 c = Host.Add<cutscene1>(Host.Obj("c"), x => { x.current = o[0]; x.changed = o[1]; x.drop = o[2]; x.fade = o[3]; x.skipb = o[4]; });
			Host.Run(0.02f);
			return c;
		};
		make(true);
		Func<string> on = () => string.Concat(Array.ConvertAll(o, x => x.activeSelf ? "1" : "0"));
		Assert.Equal("10001", on());
		// current gives way to changed between 4.9 s and 5.1 s, changed gives way to drop 15 s
		// later, and fade and scene 4 follow 7 s after that, at about 27 s.
		Host.Run(4.9f);
		Assert.Equal("10001", on());
		Host.Run(0.2f);
		Assert.Equal("01001", on());
		Host.Run(14.8f);
		Assert.Equal("01001", on());
		Host.Run(0.2f);
		Assert.Equal("00101", on());
		Host.Run(6.8f);
		Assert.Equal(0, Scene());
		Host.Run(0.2f);
		Assert.Equal("00111", on());
		Assert.Equal(4, Scene());
		SceneManager.LoadScene(0);
		Host.Run(0.02f);
		// With "cutscene" at 1, the skip button starts active but is hidden after the first frame,
		// and skippressed loads scene 4 at once.
		PlayerPrefs.SetInt("cutscene", 1);
		cutscene1 c2 = make(false);
		Assert.False(o[4].activeSelf);
		c2.skippressed();
		Host.Run(0.02f);
		Assert.Equal(4, Scene());
	}

	// Splash asks the interstitial at 5 s and loads the menu at 7 s; the start loader only loads.
	[Fact]
	public void SplashToMenu()
	{
		Host.Reset();
		EngineLoop.SetBuildList("Splash", "menu", "Start");
		// The splash asks for the interstitial between 4.9 s and 5.1 s and loads the menu between
		// 6.9 s and 7.1 s, setting levelcompmenu.
		Host.Add<loadmenu>(Host.Obj("l"));
		Host.Run(4.9f);
		Assert.Equal(0, AdsManager.Instance.interstitialCount);
		Host.Run(0.2f);
		Assert.Equal(1, AdsManager.Instance.interstitialCount);
		Host.Run(1.8f);
		Assert.Equal(0, Scene());
		Host.Run(0.2f);
		Assert.Equal(1, Scene());
		Assert.True(mainmenu.levelcompmenu);
		mainmenu.levelcompmenu = false;
		SceneManager.LoadScene(2);
		Host.Run(0.02f);
		// The start loader reaches the menu in the same 7 s, with no levelcompmenu and no further
		// interstitial.
		Host.Add<loadmenuStart>(Host.Obj("s"));
		Host.Run(6.9f);
		Assert.Equal(2, Scene());
		Host.Run(0.2f);
		Assert.Equal(1, Scene());
		Assert.False(mainmenu.levelcompmenu);
		Assert.Equal(1, AdsManager.Instance.interstitialCount);
	}
}
