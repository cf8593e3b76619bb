/*
 * Checks how levels end: level1comp after all snipers fall, collisio when the player reaches the
 * end, and TextAnimation after the hack started from a server ray. Each test runs the hosted scene
 * in timed steps and asserts the dialog, frozen timeScale, the UnlockedLevel and TOTALCOINS prefs
 * and the ad count kept by AdsManager.Instance. Off builds inactive placeholders; Box builds a
 * collider at a z position.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CompletionTests
{
	/// <summary>
	/// Inactive object, for dialogs and panels the code under test must switch on.
	/// </summary>
	static GameObject Off(string n) { GameObject g = Host.Obj(n); g.SetActive(false); return g; }

	/// <summary>
	/// Object at (0, 0, z) with a default Collider and the given tag.
	/// </summary>
	static GameObject Box(string n, float z, string tag = "Untagged") { GameObject g = Host.Obj(n, null, new Vector3(0, 0, z), tag); Host.Add<Collider>(g); return g; }

	[Fact] // All snipers down, 8 s later: complete dialog, time frozen, level 2 unlocked, one ad
	public void SnipersDownCompletesLevel()
	{
		Host.Reset();
		PlayerPrefs.SetInt("UnlockedLevel", 1);
		GameObject s = Host.Obj("s"), gui = Host.Obj("gui"), com = Off("com");
		// All four sniper fields share one object, so destroying it downs every sniper at once.
		Host.Add<level1comp>(Host.Obj("lc"), c => { c.sniper1 = c.sniper2 = c.sniper3 = c.sniper4 = s; c.gamecom = com; c.guipanel = gui; c.actioncam = Off("cam"); });
		// The sniper falls at 1 s; at 8.9 s the dialog is still off, by 9.1 s it is on, an 8 s
		// delay.
		Host.Run(1);
		Object.Destroy(s);
		Host.Run(7.9f);
		Assert.False(com.activeSelf);
		Host.Run(0.2f);
		Assert.True(com.activeSelf && !gui.activeSelf && Time.timeScale == 0f);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
		// One ad follows 0.7 s later, and restoring time then running another second adds no
		// second ad.
		Host.Run(0.7f);
		Assert.Equal(1, AdsManager.Instance.unityAdCount);
		Time.timeScale = 1f;
		Host.Run(1);
		Assert.Equal(1, AdsManager.Instance.unityAdCount);
	}

	[Fact] // level1comp: action camera hides the panel, back 18.5 s after the first hide; no saved key, no unlock
	public void ActionCamHidesPanel()
	{
		Host.Reset();
		GameObject s = Host.Obj("s"), gui = Host.Obj("gui"), cam = Host.Obj("cam");
		Host.Add<level1comp>(Host.Obj("lc"), c => { c.sniper1 = c.sniper2 = c.sniper3 = c.sniper4 = s; c.gamecom = Off("com"); c.guipanel = gui; c.actioncam = cam; });
		Host.Run(1);
		// The panel stays off at 18.4 s of run time and is back by 18.6 s.
		cam.SetActive(false);
		Host.Run(17.4f);
		Assert.False(gui.activeSelf);
		Host.Run(0.2f);
		Assert.True(gui.activeSelf);
		Object.Destroy(s);
		// Completion freezes time, but with no UnlockedLevel key saved none is written.
		Host.Run(8.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(PlayerPrefs.HasKey("UnlockedLevel"));
	}

	[Fact] // collisio: only the player ends the level, by trigger or by collision; ads asked once
	public void PlayerReachingEndCompletes()
	{
		Host.Reset();
		// end at z 0, box at 5, player at 10; end becomes a trigger below.
		GameObject dlg = Off("dlg"), end = Box("end", 0), box = Box("box", 5), p = Box("p", 10, "Player");
		end.GetComponent<Collider>().isTrigger = true;
		Host.Add<collisio>(end, c => c.LevelcompDialog = dlg);
		// An untagged box overlapping the end opens nothing.
		box.transform.position = Vector3.zero;
		Host.Run(0.1f);
		Assert.False(dlg.activeSelf);
		p.transform.position = Vector3.zero;
		Host.Run(0.1f);
		Assert.True(dlg.activeSelf && Time.timeScale == 0f);
		Host.Run(0.7f);
		Assert.Equal(1, AdsManager.Instance.unityAdCount);
		dlg.SetActive(false);
		Time.timeScale = 1f;
		// Second run by collision: both movers leave, the trigger is turned off and the player
		// gets a Rigidbody before returning.
		p.transform.position = box.transform.position = new Vector3(0, 0, 10);
		Host.Run(0.1f);
		end.GetComponent<Collider>().isTrigger = false;
		Host.Add<Rigidbody>(p);
		p.transform.position = Vector3.zero;
		Host.Run(0.1f);
		Assert.True(dlg.activeSelf);
		Host.Run(1);
		// The ad count stays 1 across both completions.
		Assert.Equal(1, AdsManager.Instance.unityAdCount);
	}

	[Fact] // The server ray shows the hack button; starthack unlocks level 4, 5 s later completes with coins and one ad
	public void HackCompletesMission()
	{
		Host.Reset();
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		// The player stands 1.5 ahead of the server ray; FPSPlayer is disabled and serves only as
		// a reference.
		GameObject p = Box("p", 1.5f, "Player"), ui = Host.Obj("ui"), hb = Off("hb"), btn = Host.Obj("btn"), hack = Off("hack"), gui = Host.Obj("gui"), done = Off("done");
		FPSPlayer f = Host.Add<FPSPlayer>(p, c => c.enabled = false);
		Host.Add<raycastServercomp>(Host.Obj("srv"), r => r.hack = hb);
		TextAnimation ta = Host.Add<TextAnimation>(ui, t => { t.objfps = f; t.healthimages1 = Host.Add<Image>(ui); t.healthimage2 = Host.Add<Image>(ui); t.healthimage3 = Host.Add<Image>(ui);
			t.TextArea = Host.Add<Text>(ui); t.stringsarray = new[] { "Go" }; t.hackb = hb; t.hackbutton = btn; t.hack = hack; t.panelgui = gui; t.objectivecompl = done; });
		Host.Run(0.1f);
		Assert.True(hb.activeSelf);
		// starthack acts at once, with no frame run: hack shown, button hidden, level 4 unlocked.
		ta.starthack();
		Assert.True(hack.activeSelf && !btn.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		// Completion lands between 4.9 s and 5.1 s after the hack, with 2500 coins, a banner and
		// one ad.
		Host.Run(4.9f);
		Assert.False(done.activeSelf);
		Host.Run(0.2f);
		Assert.True(done.activeSelf && !gui.activeSelf && Time.timeScale == 0f);
		Assert.Equal(2500, PlayerPrefs.GetInt("TOTALCOINS"));
		Host.Run(0.7f);
		Assert.True(AdsManager.Instance.bannerShown);
		Assert.Equal(1, AdsManager.Instance.unityAdCount);
	}

	[Fact] // raycastServer looks back, raycastServercomp ahead, 2 units: player shows, other hit keeps, nothing hides
	public void RaysShowPrompts()
	{
		Host.Reset();
		// Player 1.5 behind the origin, crate at -9, beyond the 2-unit reach.
		GameObject bc = Off("bc"), hk = Off("hk"), p = Box("p", -1.5f, "Player"), crate = Box("crate", -9);
		Host.Add<raycastServer>(Host.Obj("rs"), r => r.buttoncanv = bc);
		Host.Add<raycastServercomp>(Host.Obj("rc"), r => r.hack = hk);
		Host.Run(0.1f);
		Assert.True(bc.activeSelf && !hk.activeSelf);
		// Player ahead and crate behind, both in reach: raycastServer also shows for a non-player
		// hit.
		p.transform.position = new Vector3(0, 0, 1.5f);
		crate.transform.position = new Vector3(0, 0, -1.5f);
		Host.Run(0.1f);
		Assert.True(bc.activeSelf && hk.activeSelf);
		// At 3.1 ahead and 9 behind both rays miss and both prompts hide.
		p.transform.position = new Vector3(0, 0, 3.1f);
		crate.transform.position = new Vector3(0, 0, -9);
		Host.Run(0.1f);
		Assert.False(bc.activeSelf || hk.activeSelf);
	}
}
