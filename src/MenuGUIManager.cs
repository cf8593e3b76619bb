/*
 * Drives the main menu by switching which of four panels is shown: the live view, the map (level
 * select), settings and quit. Start restores the sound and music toggle icons from MyAudioSettings
 * and reopens the map when PlayerPrefs holds MenuWindow set to Level. Update handles Escape or
 * gamepad back, steps the selection through unlocked levels with the gamepad and copies the
 * progress of the load operation that MapLoadLevel gets from GUIlevelManager into the slider.
 * While that operation is non-null, back navigation is shut off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MenuGUIManager : MonoBehaviour
{
    public GameObject LiveView;
    public bool selected;
    public GameObject MapView;
    public GameObject SettingsPanel;
    public GameObject QuitPanel;
    public GameObject musicOn;
    public GameObject musicOff;
    public GameObject soundOn;
    public GameObject soundOff;
    public GameObject removeAds;
    public GameObject soldier;

    public GameObject VR_Ad_PopUp;

    /// <summary>
    /// Set by MapLoadLevel; while non-null, Update ignores back input and mirrors its progress into
    /// LevelLoader.
    /// </summary>
    AsyncOperation Level;
    /// <summary>
    /// Edge flag for gamepad stepping: set on a push and cleared only when both horizontal axes
    /// read exactly zero, so holding the stick moves one level per push.
    /// </summary>
    bool Next;
    /// <summary>
    /// Arms level loading: the first confirm press on the map only sets it and the next one loads;
    /// it is cleared whenever the map is hidden or back is pressed there.
    /// </summary>
    bool first;
    /// <summary>
    /// 1-based index of the selected level, kept between 1 and the unlocked count by wrapping.
    /// </summary>
    int MenuCounter;
 
    /// <summary>
    /// Static, so it survives scene reloads; this class only ever sets it to true, so once set,
    /// ShowAllMenuAds does nothing for the rest of the run.
    /// </summary>
    static bool AdmobInterstitialIDCalled = false;
    static bool ShowMenuAdsCheck = true;
    public Slider LevelLoader;
    /// <summary>
    /// Assigned in Start; MenuTutorial reaches the menu through it.
    /// </summary>
    public static MenuGUIManager instance;

    void Awake()
    {
        soldier.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        instance = this;

        // MyAudioSettings keeps 1 for on, so the on icon shows exactly when the flag is 1.
        bool isOn = (MyAudioSettings.soundEffects == 1);
        soundOff.SetActive(!isOn);
        soundOn.SetActive(isOn);

        isOn = (MyAudioSettings.background == 1);
        musicOff.SetActive(!isOn);
        musicOn.SetActive(isOn);

        PlayerPrefs.DeleteKey("DoneWatching");


        // MenuWindow is a one-shot request: it is read once and then deleted, so the next menu
        // load opens on the live view.
        if (PlayerPrefs.HasKey("MenuWindow"))
        {
            if (PlayerPrefs.GetString("MenuWindow") == "Level")
            {
                MenuStartButton_Click();
                Invoke("ShowMenuAds", 0f);
            }

            PlayerPrefs.DeleteKey("MenuWindow");
        }

        // The remove-ads button stays clickable only while no RemoveAds key is stored.
        if (removeAds)
        {
            removeAds.GetComponent<Button>().interactable = !PlayerPrefs.HasKey("RemoveAds");
        }
        // Preselects level 1 and starts MenuCounter there, so the first right press moves on to
        // level 2.
        MenuCounter = 1;
        GUIlevelManager.instance.selectLevel(1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("joystick button 11"))
        {
            // No back navigation once a level load has started.
            if (Level == null)
            {
                if (LiveView.activeInHierarchy)
                {
                    // With the ad popup open, back closes it instead of opening the quit panel.
                    if (!VR_Ad_PopUp.activeInHierarchy)
                        MenuQuitButton_Click();
                    else
                        StartCoroutine(ShowAdPopUp(false, 0));
                }
                else
                if (MapView.activeInHierarchy ||
                   SettingsPanel.activeInHierarchy ||
                  QuitPanel.activeInHierarchy)
                {
                    MenuBackButton_Click();
                }
            }
        }

        if (Level != null)
        {
            LevelLoader.value = Level.progress;
        }

        if (GUIEvents.SwitchGamePadOn && PlayerControlsSwitch.isGamePadStatus)
        {
            if (MapView.activeInHierarchy)
            {
                Debug.Log(MenuCounter + " MenuCounter");

                if (!Next)
                {
                    // Right and left use different dead-zone thresholds, and either stick axis
                    // counts.
                    if (Input.GetAxisRaw("Horizontal") > 0.11077566f ||
                         Input.GetAxisRaw("5th axis") > 0.11077566f)
                    {
                        Next = true;
                        MenuCounter++;
                        // Wraps forward: with 3 unlocked levels, counter 3 becomes 4, which
                        // exceeds 3, so it returns to 1.
                        if (MenuCounter > GUIlevelManager.instance.NumberOfUnlockedLevels)
                        {
                            MenuCounter = 1;
                            GUIlevelManager.instance.selectLevel(MenuCounter);

                        }
                        else
                        {
                            GUIlevelManager.instance.selectLevel(MenuCounter);
                        }


                    }
                    else if (Input.GetAxisRaw("Horizontal") < -0.21077566f ||
                              Input.GetAxisRaw("5th axis") < -0.21077566f)
                    {
                        Next = true;
                        MenuCounter--;
                        // Wraps backward: counter 1 becomes 0 and jumps to the last unlocked
                        // level.
                        if (MenuCounter < 1)
                        {
                            MenuCounter = GUIlevelManager.instance.NumberOfUnlockedLevels;
                            GUIlevelManager.instance.selectLevel(MenuCounter);

                        }
                        else
                        {
                            GUIlevelManager.instance.selectLevel(MenuCounter);
                        }
                    }
                    Debug.Log(MenuCounter);
                }

                // Only an exact zero on both axes releases Next, so a stick resting slightly off
                // centre blocks further steps.
                if (Input.GetAxisRaw("Horizontal") == 0f && Input.GetAxisRaw("5th axis") == 0f)
                {
                    Next = false;
                }

                if (Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("joystick button 0"))
                {
                    if (first)
                        MapLoadLevel();

                    first = true;
                }

                // Back also fires the Escape branch near the top of Update in the same frame,
                // which calls MenuBackButton_Click as well; both ignore it once a level is loading.
                if (Level == null && (Input.GetKeyDown(KeyCode.Escape) ||
                    Input.GetButtonDown("joystick button 11")))
                {
                    // With the counter at 0, the next right push selects level 1.
                    MenuCounter = 0;
                    first = false;
                    GUIlevelManager.instance.selectLevel(MenuCounter);
                    MenuBackButton_Click();

                }
            }
            else { first = false; }
        }
        if (selected && Input.GetKeyDown(KeyCode.Space))
        {
        }
    }

    void LoadIt()
    {
    }

    /// <summary>
    /// Opens level selection; Start also calls it when MenuWindow asks for the map.
    /// </summary>
    public void MenuStartButton_Click()
    {
        LiveView.SetActive(false);
        MapView.SetActive(true);
    }

    /// <summary>
    /// From the live view nothing changes besides the music check; from the map, settings or quit
    /// panel it returns to the live view.
    /// </summary>
    public void MenuBackButton_Click()
    {
        PlaySound.BgMusicCheck();
        if (MapView.activeInHierarchy ||
            SettingsPanel.activeInHierarchy ||
            QuitPanel.activeInHierarchy)
        {
            ShowLiveMenu();
        }
    }

    /// <summary>
    /// Pauses the background music and leaves only the quit panel visible.
    /// </summary>
    public void MenuQuitButton_Click()
    {
        PlaySound.PauseBgMusic();
        QuitPanel.SetActive(true);
        LiveView.SetActive(false);
        MapView.SetActive(false);
        SettingsPanel.SetActive(false);
    }

    public void MenuSettingsButton_Click()
    {
        SettingsPanel.SetActive(true);
        QuitPanel.SetActive(false);
        LiveView.SetActive(false);
        MapView.SetActive(false);
    }

    /// <summary>
    /// Leaves only the live view visible, then calls ShowMenuAds.
    /// </summary>
    void ShowLiveMenu()
    {
        LiveView.SetActive(true);
        MapView.SetActive(false);
        SettingsPanel.SetActive(false);
        QuitPanel.SetActive(false);

        Invoke("ShowMenuAds", 0);
    }

    /// <summary>
    /// The progress bar (the slider's parent) is shown only if GUIlevelManager returned a load
    /// operation.
    /// </summary>
    public void MapLoadLevel()
    {
        Level = GUIlevelManager.instance.loadSelectedLevel();
        if (Level != null)
            LevelLoader.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// status is the desired new state. The flag is first set to its opposite so that the toggle,
    /// which stores 1 minus the flag, lands on status. Example: status true sets 0, the toggle
    /// stores 1-0 = 1, and 1 is read back.
    /// </summary>
    public void MenuSound_click(bool status)
    {
        soundOff.SetActive(!status);
        soundOn.SetActive(status);
        if (status)
        {
            MyAudioSettings.soundEffects = 0;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
        else
        {
            MyAudioSettings.soundEffects = 1;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();
        }
    }
    /// <summary>
    /// Same inversion as MenuSound_click, applied to the music flag.
    /// </summary>
    public void MenuMusic_click(bool status)
    {
        musicOff.SetActive(!status);
        musicOn.SetActive(status);
        if (status)
        {
            MyAudioSettings.background = 0;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }
        else
        {
            MyAudioSettings.background = 1;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }
        PlaySound.BgMusicCheck();
    }

    void HideMenuAds()
    {
    }

    public void ShowMenuAds()
    {
        if (!PlayerPrefs.HasKey("RemoveAds"))
        {
        }
    }

    /// <summary>
    /// Runs its body once per run: it waits half a second, then calls ShowMenuAds unless RemoveAds
    /// is stored, swallowing any exception that call throws.
    /// </summary>
    public IEnumerator ShowAllMenuAds()
    {
        if (AdmobInterstitialIDCalled)
            yield break;

        AdmobInterstitialIDCalled = true;

        print("wait ShowAllMenuAds");
        yield return new WaitForSeconds(0.5f);

        if (!PlayerPrefs.HasKey("RemoveAds") ) 
        {
            print("ShowAllMenuAds");
            try {
                ShowMenuAds();
            } catch { }
        }
    }
    /// <summary>
    /// Shows or hides the VR ad popup after delay seconds; Update passes false and 0 to close it on
    /// back.
    /// </summary>
    public IEnumerator ShowAdPopUp(bool show,float delay=3f)
    {
        yield return new WaitForSeconds(delay);
        VR_Ad_PopUp.SetActive(show);

    }
}
