/*
 * Checks level flow on a built level. Level sets a four-entry build list, registers a builder that
 * fills scene 3 with inactive panels and the level's scripts, loads that scene and runs two
 * frames, after which each test reaches the scripts through their static instance fields.
 * GUIEvents calls, damage to the player and frames of time then drive LevelControl's panels, its
 * lock and Time.timeScale. A Restart reload runs the builder again and gives new instances, while
 * references taken before it still point at the old ones.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelFlowTests
{
	static void Level()
	{
		EngineLoop.SetBuildList("Splash", "menu", "Demo", "level1");
		EngineLoop.SetSceneBuilder(3, () => {
			GameObject ui = Host.Obj("ui"), skip = Host.Obj("skip"), pl = Host.Obj("pl");
			// Every panel starts inactive, so any assertion that one is active shows the game
			// opened it.
			GameObject[] p = new GameObject[6];
			for (int i = 0; i < 6; i++) {
				p[i] = Host.Obj("p" + i);
				p[i].SetActive(false);
			}
			Host.Add<PlaySound>(ui, s => s.clickSound = ui.AddComponent<AudioSource>());
			Host.Add<LevelControl>(ui, l => {
				l.pausePanel = p[0]; l.gameOverPanel = p[1]; l.gameCompletePanel = p[2];
				l.videoDialogPanel = p[3]; l.mapPanel = p[4]; l.delayStatusText = p[5].AddComponent<Text>();
			});
			Host.Add<MissionCompletionHandler>(ui);
			Host.Add<GHQCommunication>(ui);
			Host.Add<StartScenceManager>(ui, s => { s.skipButton = skip; s.sniperCamera = skip.AddComponent<Camera>(); });
			// The animation is started on "up" so SkipIntro can check that skipping stops it.
			Animation an = ui.AddComponent<Animation>();
			an.Play("up");
			Host.Add<LevelRestartManager>(ui, r => r.standupAnimation = an);
			Host.Add<InputControl>(pl, c => c.touchRect = new Rect[0]);
			Host.Add<FPSPlayer>(pl);
			Host.Add<GUIEvents>(ui, g => { g.SkipButton = skip; g.pauseItems = g.gameOverItems = g.gameCompleteItems = new GameObject[0]; });
		});
		SceneManager.LoadScene(3);
		Host.Run(0.04f);
	}

	/// <summary>
	/// Looks the player up through the current InputControl instance, so after a reload it returns
	/// the new player.
	/// </summary>
	static FPSPlayer Player() { return InputControl.instance.GetComponent<FPSPlayer>(); }

	// Pause, resume, map, restart from pause, menu reopening on the map.
	[Fact]
	public void PauseResumeRestartMenu()
	{
		Host.Reset();
		Level();
		LevelControl lc = LevelControl.instance;
		GUIEvents g = GUIEvents.instance;
		g.Pause();
		Assert.True(lc.pausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		g.Resume();
		Assert.False(lc.pausePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		g.ShowMap(true);
		Assert.True(lc.mapPanel.activeSelf && IndicatorDistance.isShowingMap);
		g.ShowMap(false);
		Assert.False(lc.mapPanel.activeSelf || IndicatorDistance.isShowingMap);
		// Restarting while paused reloads scene 3 with time scale back at 1, the new level
		// unlocked and its player alive.
		g.Pause();
		g.Restart();
		Host.Run(0.04f);
		Assert.NotSame(lc, LevelControl.instance);
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(LevelControl.instance.locked || Player().dead);
		GUIEvents.instance.Pause();
		Assert.True(LevelControl.instance.pausePanel.activeSelf);
		// GotoMenu(false) loads build index 1 and leaves "MenuWindow" set to "Level";
		// MenuTests.LevelLoad shows the menu then opens the map.
		GUIEvents.instance.GotoMenu(false);
		Host.Run(0.02f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Level", PlayerPrefs.GetString("MenuWindow"));
	}

	// Rule: a locked LevelControl ignores changes; Restart unlocks just for its reload and clears the death.
	[Fact]
	public void LockedLevelOnlyRestarts()
	{
		Host.Reset();
		Level();
		LevelControl lc = LevelControl.instance;
		FPSPlayer f = Player();
		// 2000 damage kills the player, shows game over and locks the level.
		f.ApplyDamage(2000f);
		Assert.True(lc.gameOverPanel.activeSelf && lc.locked && f.dead);
		// While the level is locked, neither Pause nor a Clear status opens a panel, and the time
		// scale stays 1.
		GUIEvents.instance.Pause();
		lc.GameStatusChange(GameStatus.Clear);
		Assert.False(lc.pausePanel.activeSelf || lc.gameCompletePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// After the reload the old LevelControl is still locked and only the new one answers
		// Pause, yet the death flag on the earlier player reference is cleared.
		GUIEvents.instance.Restart();
		Host.Run(0.04f);
		Assert.NotSame(lc, LevelControl.instance);
		Assert.True(lc.locked);
		Assert.False(f.dead);
		GUIEvents.instance.Pause();
		Assert.True(LevelControl.instance.pausePanel.activeSelf);
	}

	// The video dialog, revive with countdown then play; declining ends the run.
	[Fact]
	public void ReviveByVideo()
	{
		Host.Reset();
		Level();
		LevelControl lc = LevelControl.instance;
		GUIEvents g = GUIEvents.instance;
		FPSPlayer f = Player();
		Text t = lc.delayStatusText;
		// 700 damage leaves the player alive, so the video offer can still revive; WatchVideo sets
		// hitPoints to 1000, locks the level and shows the countdown.
		f.ApplyDamage(700f);
		g.WatchVideoDialog();
		Assert.True(lc.videoDialogPanel.activeSelf);
		g.WatchVideo();
		Assert.False(lc.videoDialogPanel.activeSelf);
		Assert.Equal(1000f, f.hitPoints);
		Assert.True(lc.locked && t.gameObject.activeSelf);
		Assert.Equal("Resuming after 4 seconds", t.text);
		// At 1.2 s the text reads 3 seconds. The level is still locked at 3.8 s and unlocked, with
		// the text hidden, by 4.2 s.
		Host.Run(1.2f);
		Assert.Equal("Resuming after 3 seconds", t.text);
		Host.Run(2.6f);
		Assert.True(lc.locked);
		Host.Run(0.4f);
		Assert.False(lc.locked || t.gameObject.activeSelf);
		// Declining the offer closes the dialog, kills the player and shows game over.
		g.WatchVideoDialog();
		g.WatchVideoCanceled();
		Assert.False(lc.videoDialogPanel.activeSelf);
		Assert.True(f.dead && lc.gameOverPanel.activeSelf);
	}

	// Rule: the countdown leaves the level locked if the mission completed or the player died meanwhile.
	[Fact]
	public void CountdownKeepsEndedRunLocked()
	{
		Host.Reset();
		Level();
		LevelControl lc = LevelControl.instance;
		GUIEvents g = GUIEvents.instance;
		// With the mission marked complete, the level is still locked 4.2 s after the video, past
		// the usual unlock time.
		MissionCompletionHandler.instance.complete = true;
		g.WatchVideoCompleted();
		Host.Run(4.2f);
		Assert.True(lc.locked);
		MissionCompletionHandler.instance.complete = false;
		g.WatchVideoCompleted();
		Host.Run(1f);
		// The player dies 1 s into a new countdown; 4.2 s after the video the level is still
		// locked, and neither the game over panel nor the countdown text shows.
		Player().ApplyDamage(2000f);
		Host.Run(3.2f);
		Assert.True(lc.locked && Player().dead);
		Assert.False(lc.gameOverPanel.activeSelf || lc.delayStatusText.gameObject.activeSelf);
	}

	// Space in level1 while the skip button shows ends the sniper show.
	[Fact]
	public void SkipIntro()
	{
		Host.Reset();
		Level();
		StartScenceManager s = StartScenceManager.instance;
		Animation an = LevelRestartManager.instance.standupAnimation;
		// Controls are locked as during the intro, and one frame with Space held ends the show.
		InputControl.instance.lockControls = true;
		Input.SetKey(KeyCode.Space, true);
		Host.Run(0.02f);
		Assert.True(GameStartManger.sniperShowEnd);
		Assert.False(s.skipButton.activeSelf || s.sniperCamera.enabled);
		Assert.False(InputControl.instance.lockControls || an.IsPlaying("up"));
		// The reload puts the static sniperShowEnd back to false.
		GUIEvents.instance.Restart();
		Host.Run(0.04f);
		Assert.False(GameStartManger.sniperShowEnd);
	}
}
