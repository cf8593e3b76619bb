/*
 * Runs a level's in-game UI. Each frame it turns the player's hit points into one of three health
 * fill images, and Escape toggles the pause dialog. A coroutine types out the first string one
 * character at a time. Pausing schedules pauseads, which freezes time and shows an ad once until
 * adscall is cleared. Other public methods load scenes, unlock progress and swap door objects.
 * Levelcomplete freezes time, shows the objective panel and shows ads once through adscalling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextAnimation : MonoBehaviour 
{
    public GameObject pauseDialog;
    public GameObject gameover;
    public GameObject objectivecompl;
    public GameObject panelgui;
    /// <summary>
    /// adscall limits the pause ad to once until hideads or resume clears it; compads is set after
    /// the first completion ad and is never reset here.
    /// </summary>
    bool adscall,compads;
    public GameObject hack, hackb,hackbutton;
    public GameObject doordef, doorrepl, doorcube, doorb;
    public GameObject door2def, door2repl, door2cube, door2b;
    public GameObject door3def, door3repl, door3cube, door3b;
    public Text TextArea;
	public Text health;
	public Image healthimages1;
	public Image healthimage2;
	public Image healthimage3;
    /// <summary>
    /// stringindex never changes, so only stringsarray[0] is typed out.
    /// </summary>
    public string[] stringsarray;
	
	public float healthind;
  
    int stringindex;
    int characterindex;

    public FPSPlayer objfps;
    public GameObject objpanel;
    public PlayerWeapons pwobj;
    public GameObject sniper, m14, pistol, knife;
    public GameObject camerafp,moremissiontext;
    public float speed = 0.1f;
    void Start()
    {
        adscall = false;
        compads = false;
        AdsManager.Instance.HideBanner();
        StartCoroutine(Displaytimer());
    }
    void Update()
    {
		healthind=objfps.hitPoints;
		// Scaled to hundreds of hit points: 750 hit points gives 7.5, which falls in the 7 to 8
		// band and gives a fill of 0.8.
		healthind = healthind / 100;
        if (healthind < 0)
        {
            healthind = 0;
        }
		// The bands are 6 and up for the first image, above 2 and below 6 for the second, and
		// above 0 up to 2 for the third. At exactly 0 no branch runs, so the images keep their
		// last state.
		if(healthind>=6)
		{
			healthimages1.enabled = true;
			healthimage2.enabled=false;
			healthimage3.enabled = false;
			// Only exactly 1000 hit points gives full fill; 1100 gives 11, which fails both the
			// equality and the 8 to 10 test and falls through to 0.7.
			if (healthind == 10)
            {
                healthimages1.fillAmount = 1;
            }
            else if (healthind >= 8f && healthind <10)
            {
                healthimages1.fillAmount = 0.9f;
            }
            else if (healthind >= 7f&& healthind <8)
            {
                healthimages1.fillAmount = 0.8f;
            }
			else
			{
				healthimages1.fillAmount = 0.7f;
			}
			}
		if(healthind>2 && healthind<6)
		{
			healthimage2.enabled = true;
			healthimages1.enabled=false;
			healthimage3.enabled = false;
			if (healthind > 2 && healthind < 3)
            {
                healthimage2.fillAmount = 0.3f;
            }
            else if (healthind >= 3 && healthind < 4)
            {
                healthimage2.fillAmount = 0.4f;
            }
            else if (healthind >= 4f && healthind<6f)
            {
                healthimage2.fillAmount = 0.6f;
            }
			
		}
        if (healthind > 0 && healthind <= 2)
        {
            healthimage3.enabled = true;
            healthimages1.enabled = false;
            healthimage2.enabled = false;
            // Values above 0 but below 1 reach the final else and show an empty fill.
            if (healthind == 2f)
            {
                healthimage3.fillAmount = 0.2f;
            }
            else if (healthind >= 1 && healthind < 2)
            {
                healthimage3.fillAmount = 0.1f;
            }
            else
            {
                healthimage3.fillAmount = 0;
            }
			

        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
          
            // Closing restores time and cancels a pauseads still pending from the 0.1 second
            // delay, so a quick reopen-close does not freeze the game afterwards.
            if (pauseDialog.activeInHierarchy == true)
            {
                pauseDialog.SetActive(false);
                Time.timeScale = 1;
				CancelInvoke("pauseads");
				hideads();

            }
            else
            {
                pauseDialog.SetActive(true);
				Invoke("pauseads", 0.1f);
              
            }
        }
    }
    /// <summary>
    /// Every speed seconds it shows one more character. Substring(0, Length) is valid, so the test
    /// uses &gt;. For "Hi" it shows "", "H", "Hi" and then loops forever without changing the text.
    /// </summary>
    IEnumerator Displaytimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(speed);

            if (characterindex > stringsarray[stringindex].Length)
            {
                continue;

            }
            TextArea.text = stringsarray[stringindex].Substring(0, characterindex);
            characterindex++;
       
        }
    }

    public void pausemenu()
    {
        pauseDialog.SetActive(true);
		Invoke("pauseads", 0.1f);
    }

	/// <summary>
	/// Time freezes here rather than when the dialog opens, so the 0.1 second Invoke can still
	/// elapse in scaled time.
	/// </summary>
	void pauseads()
	{
		Time.timeScale = 0;
		if (!adscall) {
			AdsManager.Instance.ShowUnityAdd ();
		}
		adscall = true;
	}

    public void restart()
    {
        // Time.timeScale is global and survives the scene load, so it is reset to undo any pause.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
       	hideads();
    }
	public void hideads()
	{
		adscall = false;
		AdsManager.Instance.HideBanner();
    }

    public void nextlevel()
    {
        // Each scene-name test is a separate if and compares against an exact literal name, so
        // spacing in the names must match the scene.
        if (SceneManager.GetActiveScene().name == "Mission1 Objective1" )
        {
            Debug.LogError(SceneManager.GetActiveScene().name);
            mainmenu.levelcompmenu = true;
            SceneManager.LoadScene(1);
            Time.timeScale = 1;
        }
        if (SceneManager.GetActiveScene().name.Equals("Mission1Objective2" ))
        {

            mainmenu.levelcompmenu = true;
            SceneManager.LoadScene(1);
            Time.timeScale = 1;
        }

        if (SceneManager.GetActiveScene().name.Equals("Mission1 Objective3"))
        {
            mainmenu.afterdone = true;
            objectivecompl.SetActive(false);
            StartCoroutine("Loadmenu");
        }

            if (SceneManager.GetActiveScene().name.Equals("Mission4"))
        {
            mainmenu.afterdone = true;
            objectivecompl.SetActive(false);
            moremissiontext.SetActive(true);
            StartCoroutine("Loadmenu");
        }

    }
    /// <summary>
    /// Waits through 100 zero-second yields before loading scene index 1.
    /// </summary>
    IEnumerator Loadmenu()
    {
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.0f);
        }
        SceneManager.LoadScene(1);
        Time.timeScale = 1;
    }
    public void home()
    {
        SceneManager.LoadScene(1);
        Time.timeScale = 1;
		hideads();
    }
    /// <summary>
    /// UnlockedLevel is overwritten with 4 only when the key already exists. Levelcomplete then
    /// follows 5 seconds later in scaled time.
    /// </summary>
    public void starthack()
    {
        hackb.SetActive(false);
        if(PlayerPrefs.HasKey("UnlockedLevel"))
        {
            PlayerPrefs.SetInt("UnlockedLevel",4);
            PlayerPrefs.Save();
        }
        hackbutton.SetActive(false);
        hack.SetActive(true);
        Invoke("Levelcomplete",5f);
    }

    /// <summary>
    /// Hides the button, cube and default door, and shows the replacement door.
    /// </summary>
    public void doorfunc()
    {
        doorb.SetActive(false); doorcube.SetActive(false); doordef.SetActive(false);
        doorrepl.SetActive(true);
    }
    public void door2func()
    {
        door2b.SetActive(false); door2cube.SetActive(false); door2def.SetActive(false);
        door2repl.SetActive(true);
    }
    public void door3func()
    {
        door3b.SetActive(false); door3cube.SetActive(false); door3def.SetActive(false);
        door3repl.SetActive(true);
    }
    /// <summary>
    /// Coins are set to 2500 outright, replacing any stored total.
    /// </summary>
    void Levelcomplete()
    {
        Time.timeScale = 0;
        StartCoroutine("adscalling");
        panelgui.SetActive(false);
        objectivecompl.SetActive(true);
		PlayerPrefs.SetInt ("TOTALCOINS", 2500);
		PlayerPrefs.Save ();
    }
	/// <summary>
	/// Re-enables mouse look and player input and swaps panel visibility.
	/// </summary>
	public void continuebutton()
	{
		camerafp.GetComponent<SmoothMouseLook> ().enabled = true;
		objfps.GetComponent<InputControl> ().enabled = true;
		objpanel.SetActive (false);
		panelgui.SetActive (true);
	}
	public  void resume()
	{
		pauseDialog.SetActive (false);
		Time.timeScale = 1;
		CancelInvoke("pauseads");
		adscall = false;
		AdsManager.Instance.HideBanner();
	}
    /// <summary>
    /// Waits 30 zero-second yields, then shows the top banner and the ad only on the first call.
    /// </summary>
    IEnumerator adscalling()
    {
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0f);
        }
        if(!compads)
        {
			AdsManager.Instance.ShowBannerAtTop();
			AdsManager.Instance.ShowUnityAdd();	
        }
        compads = true;
    }
      
}
