/*
 * Routes clicks from menu and in-level UI buttons to the scene's managers (LevelControl,
 * MenuGUIManager, MenuTutorial, PlayerProfile), playing a click sound for most of them, and in
 * Update drives those same panels from a gamepad. Each frame it checks the loaded scene name: in
 * the menu it steps through the main, settings and quit panels, and in a level through the pause,
 * game-over and game-complete panels. One MenuCounter and one Next latch are shared by every
 * panel, and each panel has a first-time flag that resets the counter to item 0 when the panel
 * appears. The selected item is shown by making only its Button interactable, and a confirm press
 * calls whichever item is interactable. Static flags hold the chosen control mode across scene
 * loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

/// <summary>
/// Other code reaches this component through the static instance, which is only set once Start has
/// run.
/// </summary>
public class GUIEvents : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null before the first Start runs and refers to the most recent
    /// GUIEvents whose Start ran if more than one exists.
    /// </summary>
    public static GUIEvents instance;

    /// <summary>
    /// Each camera in this array gets farClipPlane as its far clip distance when EnableCameras
    /// runs, which Start does once.
    /// </summary>
    public Camera[] cams;
    public float farClipPlane = 750f;

    /// <summary>
    /// Set true by placeBomb; nothing in this class sets it back to false, so it stays true until
    /// other code changes it.
    /// </summary>
    public bool place;
    public GameObject GamePadDialogue;
    /// <summary>
    /// Static, so the control mode chosen in the menu survives scene loads. Together with
    /// PlayerControlsSwitch.isGamePadStatus it decides whether Update runs gamepad navigation. Set
    /// by GamePadOn, GamePadOff and AdnroidTVOn.
    /// </summary>
    public static bool SwitchGamePadOn=true;

    public GameObject warningStatus;

    /// <summary>
    /// Static like SwitchGamePadOn and also starts true; each of the three mode methods below sets
    /// the two flags together.
    /// </summary>
    public static bool AndroidTVOn = true;
    /// <summary>
    /// JoyStick and Mobile are mode buttons whose interactable state Update sets every frame in the
    /// menu scene from SwitchGamePadOn and the gamepad status.
    /// </summary>
    public Button JoyStick;
    public Button Mobile; 
    /// <summary>
    /// Shown every frame while gamepad navigation is active in the menu and hidden otherwise;
    /// ActiveKnife can also show it after a one-second wait.
    /// </summary>
    public GameObject Knife;

    //MENU
    public GameObject MainMenu;
    /// <summary>
    /// Panel buttons are read by index. Main menu: 0 start, 1 settings, 2 demo. Update addresses
    /// indices 0 to 2 directly, so the array needs at least three entries.
    /// </summary>
    public GameObject[] MainMenuItems;

    public GameObject Settings;
    /// <summary>
    /// Only the Length of SettingsItems is used, as the wrap range of MenuCounter in the settings
    /// panel; its buttons are never made interactable or not.
    /// </summary>
    public GameObject[] SettingsItems;

    public GameObject Quit;
    /// <summary>
    /// Quit panel: index 0 confirms quitting, index 1 goes back.
    /// </summary>
    public GameObject[] QuitItems;

    //LEVEL1
    public GameObject pause;
    /// <summary>
    /// Pause panel: index 0 resumes, 1 restarts, 2 goes back to the menu; all three indices are
    /// accessed directly.
    /// </summary>
    public GameObject[] pauseItems;

    public GameObject gameOver;
    /// <summary>
    /// Game-over panel: index 0 goes to the menu, index 1 restarts.
    /// </summary>
    public GameObject[] gameOverItems;

    public GameObject gameComplete;
    /// <summary>
    /// Game-complete panel: confirming either index 0 or 1 calls GotoMenu(true).
    /// </summary>
    public GameObject[] gameCompleteItems;

    /// <summary>
    /// When videoFailed or healthPanel is visible in a level with gamepad control, joystick button
    /// 0 dismisses it through WatchVideoCanceled or the health dialog.
    /// </summary>
    public GameObject videoFailed;
    public GameObject healthPanel;
    /// <summary>
    /// While this is active in a level1 scene, Escape, Space or joystick buttons 0 or 11 call Skip.
    /// </summary>
    public GameObject SkipButton;

    //Scroll
    int MenuCounter;
    /// <summary>
    /// Next latches once a stick push has moved MenuCounter, so holding the stick moves only one
    /// item; Update clears it when the relevant axes read exactly 0. MenuCounter, declared above,
    /// is shared by every panel, which is why each panel resets it to 0 when first shown.
    /// </summary>
    bool Next;

    /// <summary>
    /// Each ForFirstTime flag is false while its panel is hidden and is set on the first frame the
    /// panel is visible, when MenuCounter is reset and item 0 selected; hiding the panel clears it
    /// again so the next showing starts over.
    /// </summary>
    bool menuForFirstTime;
    bool settingsForFirstTime;
    /// <summary>
    /// Gate for confirm presses in settings: it stays false until 0.3 seconds after the panel
    /// appears, when the Invoke of TrueSettingsForFirstTimeToPress fires.
    /// </summary>
    bool settingsForFirstTimeToPress;
    bool QuitForFirstTime;
    bool pauseForFirstTime;
    bool failedForFirstTime, completeForFirstTime;


    /// <summary>
    /// soundDim and musicDim are overlays whose sprite is swapped between DimOn.sprite and
    /// DimOff.sprite to show each setting's state; DimOn and DimOff serve only as sprite sources.
    /// </summary>
    public GameObject soundDim;
    public GameObject musicDim;
    public Image DimOn;
    public Image DimOff;

    /// <summary>
    /// Local copies of the stored audio settings, loaded from MyAudioSettings when the settings
    /// panel first appears and flipped on each confirm press.
    /// </summary>
    bool OnOffMusic;
    bool OnOffSound;
    // Use this for initialization
    void Start()
    {
        instance = this;
        EnableCameras();
    }

    public void Pause()
    {     
        PlaySound.Click.PlayButtonSound();
        LevelControl.instance.GameStatusChange(GameStatus.Pause);
    }


    public void EnableCameras()
    {
        // Only the array reference is checked, so leaving cams unassigned skips this step.
        if (cams != null)
        {
            foreach (Camera c in cams)
            {
                c.farClipPlane = farClipPlane;
            }
        }
    }

    public void Skip()
    {
        // The start scene manager is started before the stand-up animation is skipped. Update
        // calls this from keyboard and joystick buttons while SkipButton is active in level1.
        StartScenceManager.instance.StartNow();
        LevelRestartManager.instance.SkipStandupAnim();

    }

    public void Resume()
    {
        PlaySound.Click.PlayButtonSound();
        LevelControl.instance.GameStatusChange(GameStatus.Resume);
    }
    public void Restart()
    {
        PlaySound.Click.PlayButtonSound();
        // Restarting the demo stores a flag that asks for it to be skipped next time.
        if (Application.loadedLevel == 2)//Demo
        {
            // loadedLevel is the build index of the current scene, so the flag is written only
            // when the scene at index 2 is loaded.
            PlayerPrefs.SetString("SkipDemo", "Skip");
        }
        // Both PlayerPrefs writes happen before the status change, so the stored values are
        // already in place when the restart is handled.
        PlayerPrefs.SetString("GameStatus", "Restarting");
        // locked is cleared just before the Restart status change and set again right after it, so
        // the change is requested while unlocked and LevelControl is locked once this returns. The
        // player's dead flag is cleared before the change as well.
        LevelControl.instance.locked = false;
        InputControl.instance.gameObject.GetComponent<FPSPlayer>().dead = false;

        LevelControl.instance.GameStatusChange(GameStatus.Restart);

        LevelControl.instance.locked = true;
    }

    public void GotoMenu(bool menu)
    {
        PlaySound.Click.PlayButtonSound();
        LevelControl.instance.MenuButton_Click(menu);

    }
    public void OpenFacebookPageUrl()
    {
        // Opens an external page through the platform's URL handler, then plays the click sound.
        Application.OpenURL("https://www.facebook.com/babloogames24");
        PlaySound.Click.PlayButtonSound();
    }
    public void StartDemoGamePlay()
    {
        // Every branch starts the demo and plays the click. gamePadDemoShouldPlay ends true only
        // when the gamepad mode switch and the gamepad status are both on, and it is set after
        // StartDemoPlay has returned.
        if (SwitchGamePadOn)
        {
            if (PlayerControlsSwitch.isGamePadStatus)
            {
                MenuTutorial.instance.StartDemoPlay();
                PlaySound.Click.PlayButtonSound();
                MenuTutorial.gamePadDemoShouldPlay = true;
            }
            else
            {
                MenuTutorial.instance.StartDemoPlay();
                PlaySound.Click.PlayButtonSound();
                MenuTutorial.gamePadDemoShouldPlay = false;
            }
        }
        else
        {
            MenuTutorial.instance.StartDemoPlay();
            PlaySound.Click.PlayButtonSound();
            MenuTutorial.gamePadDemoShouldPlay = false;
        }

    }
    public void ShowMap(bool show)
    {
        PlaySound.Click.PlayButtonSound();
        // The static flag is set before LevelControl handles the map button, so it already holds
        // the new value while that call runs.
        IndicatorDistance.isShowingMap = show;
        LevelControl.instance.MapButton_Click(show);
    }
    public void ClimbNow()
    {
        // Only raises a static flag; nothing in this class resets it.
        CameraClimber.climbNow = true;
    }

    public void BuyCash()
    {
    }
    public void PurchaseBundle()
    {
    }

    public void SilencerStatusToggle()
    {
        // Flips the profile property on each call: true becomes false and false becomes true.
        PlayerProfile.instance.BarrelBulletsStatusProp = !PlayerProfile.instance.BarrelBulletsStatusProp;
    }

    public void WatchVideoDialog()
    {
        // Opens the video dialog; WatchVideo, WatchVideoCanceled and CrossVideoDialog are the ways
        // forward from it.
        LevelControl.instance.VideoDialog(true);
    }

    /// <summary>
    /// In the Windows editor the reward is granted at once, with no video; on other platforms the
    /// coroutine posts a waiting message to the video dialog's status text.
    /// </summary>
    public void WatchVideo()
    {
        bool status = true;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            WatchVideoCompleted();
        }
        else
        {
            if (status)
                StartCoroutine(CheckVideoStatus());
            else
                StartCoroutine(CheckVideoStatus1());
        }
    }
    IEnumerator CheckVideoStatus1()
    {
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Writes the waiting message, then yields a zero-second wait, which resumes on a later frame
    /// and ends.
    /// </summary>
    IEnumerator CheckVideoStatus()
    {
        LevelControl.instance.videoDialogStatusText.text = "Please wait checking video availability...";
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Reward path: closes the dialog, refills hit points to maximumHitPoints, sets Delay status,
    /// locks LevelControl and starts the countdown that later resumes play. The coroutine is
    /// started by name, so StopCoroutine("AddDelay") can stop it.
    /// </summary>
    public void WatchVideoCompleted()
    {
        LevelControl.instance.VideoDialog(false);
        FPSPlayer f = InputControl.instance.gameObject.GetComponent<FPSPlayer>();
        f.hitPoints = f.maximumHitPoints;
        LevelControl.instance.GameStatusChange(GameStatus.Delay);
        LevelControl.instance.locked = true;
        StartCoroutine("AddDelay");

    }

    IEnumerator AddDelay()
    {
        // Counts down 4 seconds of Time.time, refreshing the text every half second. The text is
        // written before displayTime is updated, so it lags half a second: at start it reads 4 and
        // displayTime becomes ceil(0) = 0; half a second later it still reads 4 and displayTime
        // becomes 1; the number then steps down by whole seconds.
        float initTime = Time.time;
        float delayTime = 4;
        float displayTime = 0;
        LevelControl.instance.delayStatusText.gameObject.SetActive(true);
        // The loop ends once the elapsed time, rounded up, reaches 4, which happens just after
        // three seconds, so the text never shows 0.
        while (delayTime > displayTime)
        {
            LevelControl.instance.delayStatusText.text = "Resuming after " + (delayTime - displayTime) + " seconds";
            displayTime = Mathf.Ceil(Time.time - initTime);
            yield return new WaitForSeconds(.5f);
        }
        // Play resumes only if, when the wait ends, the mission is not complete and the player is
        // not dead; otherwise this coroutine leaves locked true and the status unchanged. The
        // countdown text is hidden in both cases.
        if (!MissionCompletionHandler.instance.complete && !InputControl.instance.gameObject.GetComponent<FPSPlayer>().dead)
        {
            LevelControl.instance.locked = false;
            LevelControl.instance.GameStatusChange(GameStatus.Resume);
        }
        LevelControl.instance.delayStatusText.gameObject.SetActive(false);
    }

    public void WatchVideoCanceled()
    {
        LevelControl.instance.VideoDialog(false);
        FPSPlayer f = InputControl.instance.gameObject.GetComponent<FPSPlayer>();
        // The damage is one more than the current hit points, so it always exceeds what the player
        // has left.
        f.ApplyDamage(f.hitPoints + 1);

    }
    /// <summary>
    /// Closing the dialog with the cross has the same effect as WatchVideoCanceled: the dialog
    /// closes and damage of hit points plus one is applied.
    /// </summary>
    public void CrossVideoDialog()
    {
        LevelControl.instance.VideoDialog(false);
        FPSPlayer f = InputControl.instance.gameObject.GetComponent<FPSPlayer>();
        f.ApplyDamage(f.hitPoints + 1);
    }

    public void CASVR_Link_Click()
    {
        PlaySound.Click.PlayButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordaza.vr.commando.adventure.shooting");
    }
    public void More_Click()
    {
        PlaySound.Click.PlayButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
    }
    public void RemovesAds_Click()
    {
    }
    public void Share_Click()
    {
        PlaySound.Click.PlayButtonSound();
    }

    /// <summary>
    /// Unlike the other menu handlers, this one plays no click sound itself.
    /// </summary>
    public void MenuStartButton_Click()
    {
        MenuGUIManager.instance.MenuStartButton_Click();
    }
    public void MenuBackButton_Click()
    {
        PlaySound.Click.PlayButtonSound();
        MenuGUIManager.instance.MenuBackButton_Click();
    }

    public void MapPlay_click()
    {
        PlaySound.Click.PlayButtonSound();
        MenuGUIManager.instance.MapLoadLevel();
    }

    public void MenuQuitYes_click()
    {
        PlaySound.Click.PlayButtonSound();
        // Puts the screen sleep timeout back to the system setting before asking the application
        // to quit.
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        Application.Quit();
    }


    public void placeBomb()
    {
        place = true;
    }

    /// <summary>
    /// GamePadOn, GamePadOff and AdnroidTVOn set SwitchGamePadOn and AndroidTVOn to (true, false),
    /// (false, false) and (false, true); both true only comes from the initial values.
    /// </summary>
    public void GamePadOn()
    {
        SwitchGamePadOn = true;
        AndroidTVOn = false;
    }

    public void GamePadOff()
    {
        SwitchGamePadOn = false;
        AndroidTVOn = false;
    }

    public void AdnroidTVOn()
    {
        SwitchGamePadOn = false;
        AndroidTVOn = true;
    }

    public void MenuQuitNo_click()
    {
        PlaySound.Click.PlayButtonSound();
        // No goes back through the same MenuBackButton_Click as the menu back button.
        MenuGUIManager.instance.MenuBackButton_Click();
    }

    public void MenuSettings_click()
    {
        PlaySound.Click.PlayButtonSound();
        MenuGUIManager.instance.MenuSettingsButton_Click();
    }

    public void MenuSound_click(bool status)
    {
        PlaySound.Click.PlayButtonSound();
        MenuGUIManager.instance.MenuSound_click(status);
    }

    public void MenuMusic_click(bool status)
    {
        PlaySound.Click.PlayButtonSound();
        MenuGUIManager.instance.MenuMusic_click(status);
    }
    /// <summary>
    /// Shows Knife after one second of WaitForSeconds, which counts scaled game time.
    /// </summary>
    IEnumerator ActiveKnife()
    {
        yield return new WaitForSeconds(1f);
        Knife.SetActive(true);
    }

    /// <summary>
    /// Invoked by name from Update's settings branch, so the string there has to match this
    /// method's name.
    /// </summary>
    void TrueSettingsForFirstTimeToPress()
    {
        settingsForFirstTimeToPress = true;
    }
    void Update()
    {

        // level1 scenes also match the Contains("level") check further down, so both blocks run in
        // the same frame there.
        if (Application.loadedLevelName.Contains("level1") && SkipButton.activeInHierarchy)
        {
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("joystick button 0") || Input.GetButtonDown("joystick button 11"))
            {
                Skip();
            }
        }
        // Menu scene: gamepad navigation runs only when the gamepad mode switch and the gamepad
        // status are both on; the mode buttons at the end are updated every frame whatever the
        // mode.
        if (Application.loadedLevelName.Contains("menu"))
        {

            if (SwitchGamePadOn)
            {
                if (PlayerControlsSwitch.isGamePadStatus)
                {
                    // Main menu items move left and right. The positive threshold is smaller in
                    // magnitude than the negative one, so a right push registers with less stick
                    // travel than a left push.
                    if (MainMenu.activeInHierarchy)
                    {
                        // First frame the main menu is visible: select Start and reset the shared
                        // counter.
                        if (!menuForFirstTime)
                        {
                            menuForFirstTime = true;
                            MenuCounter = 0;
                            MainMenuItems[0].GetComponent<Button>().interactable = true;
                            MainMenuItems[1].GetComponent<Button>().interactable = false;
                            MainMenuItems[2].GetComponent<Button>().interactable = false;

                        }
                        if (!Next)
                        {
                            if (Input.GetAxisRaw("Horizontal") > 0.11077566f || Input.GetAxisRaw("5th axis") > 0.11077566f)
                            {
                                Next = true;
                                // Wrap example with three items: counter 2 plus 1 gives 3, which
                                // is not less than Length, so it returns to 0.
                                MenuCounter++;
                                if (MenuCounter >= MainMenuItems.Length)
                                {
                                    MenuCounter = 0;
                                }
                                // Exactly one button ends up interactable, the one at MenuCounter;
                                // that state is the selection shown to the player and read back on
                                // confirm.
                                for (int d = 0; d < MainMenuItems.Length; d++)
                                {
                                    if (MenuCounter == d)
                                    {
                                        MainMenuItems[d].GetComponent<Button>().interactable = true;
                                    }
                                    else
                                    {
                                        MainMenuItems[d].GetComponent<Button>().interactable = false;
                                    }
                                }
                            }
                            else
                            {
                                if (Input.GetAxisRaw("Horizontal") < -0.21077566f || Input.GetAxisRaw("5th axis") < -0.21077566f)
                                {
                                    Next = true;
                                    // Going left from 0 gives -1, which wraps to Length - 1, so
                                    // with three items it lands on 2. The loop runs backwards but
                                    // sets the same states as the forward one.
                                    MenuCounter--;
                                    if (MenuCounter < 0)
                                    {
                                        MenuCounter = MainMenuItems.Length - 1;
                                    }
                                    for (int d = MainMenuItems.Length - 1; d >= 0; d--)
                                    {
                                        if (MenuCounter == d)
                                        {
                                            MainMenuItems[d].GetComponent<Button>().interactable = true;
                                        }
                                        else
                                        {
                                            MainMenuItems[d].GetComponent<Button>().interactable = false;
                                        }
                                    }
                                }
                            }
                        }
                        // Confirm tests buttons in index order and acts on the first interactable
                        // one, so it follows MenuCounter only while exactly one button is
                        // interactable.
                        if (Input.GetButtonDown("joystick button 0"))
                        {
                            if (MainMenuItems[0].GetComponent<Button>().interactable)
                            {
                                MenuStartButton_Click();
                            }
                            else if (MainMenuItems[1].GetComponent<Button>().interactable)
                            {
                                MenuSettings_click();
                            }
                            else if (MainMenuItems[2].GetComponent<Button>().interactable)
                            {
                                StartDemoGamePlay();
                            }

                        }
                    } else
                    {
                        // While the main menu is hidden its flag resets and Start is preselected
                        // every frame, so returning to it always begins at item 0.
                        menuForFirstTime = false;
                        MainMenuItems[0].GetComponent<Button>().interactable = true;
                        MainMenuItems[1].GetComponent<Button>().interactable = false;
                        MainMenuItems[2].GetComponent<Button>().interactable = false;

                    }
                    if (Settings.activeInHierarchy)
                    {
                        if (!settingsForFirstTime)
                        {
                            MenuCounter = 0;
                            settingsForFirstTime = true;
                            // The stored values use 1 for on; both the local flags and the overlay
                            // sprites are loaded from them.
                            OnOffSound = MyAudioSettings.soundEffects == 1;
                            OnOffMusic = MyAudioSettings.background == 1;
                            if (MyAudioSettings.soundEffects == 1)
                            {
                                soundDim.GetComponent<Image>().sprite = DimOn.sprite;
                            }
                            else
                            {
                                soundDim.GetComponent<Image>().sprite = DimOff.sprite;
                            }
                            if (MyAudioSettings.background == 1)
                            {
                                musicDim.GetComponent<Image>().sprite = DimOn.sprite;
                            }
                            else
                            {
                                musicDim.GetComponent<Image>().sprite = DimOff.sprite;

                            }
                        }
                        if (!Next)
                        {
                            // Settings items move up and down on the vertical axes, which the
                            // release check further down also uses for this panel.
                            if (Input.GetAxisRaw("Vertical") > 0.11077566f || Input.GetAxisRaw("6th axis") > 0.11077566f)
                            {
                                Next = true;
                                MenuCounter++;
                                if (MenuCounter >= SettingsItems.Length)
                                {
                                    MenuCounter = 0;
                                }

                            }
                            else
                            {
                                if (Input.GetAxisRaw("Vertical") < -0.21077566f || Input.GetAxisRaw("6th axis") < -0.21077566f)
                                {
                                    Next = true;
                                    MenuCounter--;
                                    if (MenuCounter < 0)
                                    {
                                        MenuCounter = SettingsItems.Length - 1;
                                    }

                                }
                            }
                        }
                        if (!settingsForFirstTimeToPress)
                        {
                            // Invoke is called every frame until the flag turns true, so several
                            // invocations can be queued; each only sets the same flag to true.
                            Invoke("TrueSettingsForFirstTimeToPress", 0.3f);
                        }
                        if (settingsForFirstTimeToPress && Input.GetButtonDown("joystick button 0"))
                        {
                            // Item 0 toggles music and item 1 toggles sound. The local OnOff flags
                            // follow the stored settings, so the first press flips the stored state.
                            if (MenuCounter == 0)
                            {
                                if (!OnOffMusic)
                                {
                                    musicDim.GetComponent<Image>().sprite = DimOn.sprite;
                                    OnOffMusic = true;
                                    MenuMusic_click(OnOffMusic);
                                }
                                else
                                {
                                    OnOffMusic = false;
                                    musicDim.GetComponent<Image>().sprite = DimOff.sprite;
                                    MenuMusic_click(OnOffMusic);
                                }
                            }
                            else if (MenuCounter == 1)
                            {
                                if (!OnOffSound)
                                {
                                    soundDim.GetComponent<Image>().sprite = DimOn.sprite;
                                    OnOffSound = true;
                                    MenuSound_click(OnOffSound);
                                }
                                else
                                {
                                    OnOffSound = false;
                                    soundDim.GetComponent<Image>().sprite = DimOff.sprite;
                                    MenuSound_click(OnOffSound);
                                }
                            }

                        }
                        // soundDim is shown at counter 0 and musicDim at any other counter; these
                        // overlays are how the settings selection is displayed.
                        if (MenuCounter == 0)
                        {
                            soundDim.SetActive(true);
                            musicDim.SetActive(false);
                        }
                        else
                        {
                            soundDim.SetActive(false);
                            musicDim.SetActive(true);
                        }
                    } else
                    {
                        // Hiding the panel clears both flags, so the next opening reloads the
                        // stored settings and waits 0.3 seconds again before accepting presses.
                        settingsForFirstTime = false;
                        settingsForFirstTimeToPress = false;
                    }
                    if (Quit.activeInHierarchy)
                    {
                        // First showing of the quit panel selects Yes at index 0; left and right
                        // then move between its entries.
                        if (!QuitForFirstTime)
                        {
                            QuitForFirstTime = true;
                            MenuCounter = 0;
                            QuitItems[0].GetComponent<Button>().interactable = true;
                            QuitItems[1].GetComponent<Button>().interactable = false;
                        }
                        if (!Next)
                        {
                            if (Input.GetAxisRaw("Horizontal") > 0.11077566f || Input.GetAxisRaw("5th axis") > 0.11077566f)
                            {
                                Next = true;
                                MenuCounter++;
                                if (MenuCounter >= QuitItems.Length)
                                {
                                    MenuCounter = 0;
                                }
                                for (int d = 0; d < QuitItems.Length; d++)
                                {
                                    if (MenuCounter == d)
                                    {
                                        QuitItems[d].GetComponent<Button>().interactable = true;
                                    }
                                    else
                                    {
                                        QuitItems[d].GetComponent<Button>().interactable = false;
                                    }
                                }
                            }
                            else
                            {
                                if (Input.GetAxisRaw("Horizontal") < -0.21077566f || Input.GetAxisRaw("5th axis") < -0.21077566f)
                                {
                                    Next = true;
                                    MenuCounter--;
                                    if (MenuCounter < 0)
                                    {
                                        MenuCounter = QuitItems.Length - 1;
                                    }
                                    for (int d = QuitItems.Length - 1; d >= 0; d--)
                                    {
                                        if (MenuCounter == d)
                                        {
                                            QuitItems[d].GetComponent<Button>().interactable = true;
                                        }
                                        else
                                        {
                                            QuitItems[d].GetComponent<Button>().interactable = false;
                                        }
                                    }
                                }
                            }
                        }
                        // Index 0 quits the application; index 1 returns through MenuQuitNo_click.
                        if (Input.GetButtonDown("joystick button 0"))
                        {
                            if (QuitItems[0].GetComponent<Button>().interactable)
                            {
                                MenuQuitYes_click();
                            }
                            else if (QuitItems[1].GetComponent<Button>().interactable)
                            {
                                MenuQuitNo_click();
                            }

                        }
                    } else
                    {
                        QuitForFirstTime = false;
                        QuitItems[0].GetComponent<Button>().interactable = true;
                        QuitItems[1].GetComponent<Button>().interactable = false;
                    }
                    // Releasing the stick clears Next so the next push moves one more item. In
                    // settings both vertical axes must read exactly 0; in the other menu panels
                    // both horizontal ones. Since the test is for exact zero, any nonzero resting
                    // value keeps Next set.
                    if (Settings.activeInHierarchy)
                    {
                        if ((Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("6th axis") == 0)) {
                            Next = false;
                        }
                    }
                    else if ((Input.GetAxisRaw("Horizontal") == 0 && Input.GetAxisRaw("5th axis") == 0))
                    {
                        Next = false;
                    }
                    // These run every frame in gamepad mode, keeping the demo flag true and the
                    // knife visible.
                    MenuTutorial.gamePadDemoShouldPlay = true;
                    Knife.SetActive(true);
                }
                else
                {
                    // Without gamepad status every quit and main menu button is made interactable
                    // again, the demo flag is cleared and the knife hidden.
                    for (int d = 0; d < QuitItems.Length; d++)
                    {
                        QuitItems[d].GetComponent<Button>().interactable = true;
                    }
                    for (int d = 0; d < MainMenuItems.Length; d++)
                    {
                        MainMenuItems[d].GetComponent<Button>().interactable = true;
                    }
                    MenuTutorial.gamePadDemoShouldPlay = false;
                    Knife.SetActive(false);
                }
            }
            else
            {
                MenuTutorial.gamePadDemoShouldPlay = false;
            }
            // GamePadDialogue is shown only while the gamepad mode switch is on. The JoyStick
            // button is disabled while the gamepad status is active; with the switch off JoyStick
            // is enabled and Mobile disabled.
            if (SwitchGamePadOn)
            {
                GamePadDialogue.SetActive(true);
                if (PlayerControlsSwitch.isGamePadStatus)
                {
                    JoyStick.interactable=false;
                }
                else
                {
                    JoyStick.interactable = true;
                }
                Mobile.interactable = true;
            }
            else
            {
                GamePadDialogue.SetActive(false);
                JoyStick.interactable = true;
                Mobile.interactable = false;
            }

        }
        // Level scenes: gamepad handling of the in-level panels. Unlike the menu, every panel here
        // moves vertically, and one release check at the end uses only the vertical axes.
        if (Application.loadedLevelName.Contains("level") && SwitchGamePadOn)
        {
            if (PlayerControlsSwitch.isGamePadStatus)
            {
                // Button 0 cancels a failed video, which through WatchVideoCanceled applies damage
                // above the current hit points.
                if (videoFailed.activeInHierarchy && Input.GetButtonDown("joystick button 0"))
                {
                    WatchVideoCanceled();
                }
                if (healthPanel.activeInHierarchy && Input.GetButtonDown("joystick button 0"))
                {
                    // Button 0 closes the health recovery dialog by passing false.
                    HealthScript.instance.HealthRecoveryDialog(false);
                }
                // The pause panel follows the main menu pattern: reset on first showing, step with
                // wrap-around, confirm acts on the interactable button.
                if (pause.activeInHierarchy)
                {
                    if (!pauseForFirstTime)
                    {
                        pauseForFirstTime = true;
                        MenuCounter = 0;
                        pauseItems[0].GetComponent<Button>().interactable = true;
                        pauseItems[1].GetComponent<Button>().interactable = false;
                        pauseItems[2].GetComponent<Button>().interactable = false;
                    }
                    if (!Next)
                    {
                        if (Input.GetAxisRaw("Vertical") > 0.11077566f || Input.GetAxisRaw("6th axis") > 0.11077566f)
                        {
                            Next = true;
                            MenuCounter++;
                            if (MenuCounter >= pauseItems.Length)
                            {
                                MenuCounter = 0;
                            }
                            for (int d = 0; d < pauseItems.Length; d++)
                            {
                                if (MenuCounter == d)
                                {
                                    pauseItems[d].GetComponent<Button>().interactable = true;
                                }
                                else
                                {
                                    pauseItems[d].GetComponent<Button>().interactable = false;
                                }
                            }
                        }
                        else
                        {
                            if (Input.GetAxisRaw("Vertical") < -0.21077566f || Input.GetAxisRaw("6th axis") < -0.21077566f)
                            {
                                Next = true;
                                MenuCounter--;
                                if (MenuCounter < 0)
                                {
                                    MenuCounter = pauseItems.Length - 1;
                                }
                                for (int d = pauseItems.Length - 1; d >= 0; d--)
                                {
                                    if (MenuCounter == d)
                                    {
                                        pauseItems[d].GetComponent<Button>().interactable = true;
                                    }
                                    else
                                    {
                                        pauseItems[d].GetComponent<Button>().interactable = false;
                                    }
                                }
                            }
                        }
                    }
                    // Resume, Restart or back to the menu, tested in index order.
                    if (Input.GetButtonDown("joystick button 0"))
                    {
                        if (pauseItems[0].GetComponent<Button>().interactable)
                        {
                            Resume();
                        }
                        else if (pauseItems[1].GetComponent<Button>().interactable)
                        {
                            Restart();
                        }
                        else if (pauseItems[2].GetComponent<Button>().interactable)
                        {
                            GotoMenu(true);
                        }

                    }
                }
                else
                {
                    // While the pause panel is hidden its flag resets and Resume is preselected
                    // every frame.
                    pauseForFirstTime = false;
                    pauseItems[0].GetComponent<Button>().interactable = true;
                    pauseItems[1].GetComponent<Button>().interactable = false;
                    pauseItems[2].GetComponent<Button>().interactable = false;
                }
                // The game-over panel has two entries and follows the same pattern as pause.
                if (gameOver.activeInHierarchy)
                {
                    if (!failedForFirstTime)
                    {
                        failedForFirstTime = true;
                        MenuCounter = 0;
                        gameOverItems[0].GetComponent<Button>().interactable = true;
                        gameOverItems[1].GetComponent<Button>().interactable = false;
                    }
                    if (!Next)
                    {
                        if (Input.GetAxisRaw("Vertical") > 0.11077566f || Input.GetAxisRaw("6th axis") > 0.11077566f)
                        {
                            Next = true;
                            MenuCounter++;
                            if (MenuCounter >= gameOverItems.Length)
                            {
                                MenuCounter = 0;
                            }
                            for (int d = 0; d < gameOverItems.Length; d++)
                            {
                                if (MenuCounter == d)
                                {
                                    gameOverItems[d].GetComponent<Button>().interactable = true;
                                }
                                else
                                {
                                    gameOverItems[d].GetComponent<Button>().interactable = false;
                                }
                            }
                        }
                        else
                        {
                            if (Input.GetAxisRaw("Vertical") < -0.21077566f || Input.GetAxisRaw("6th axis") < -0.21077566f)
                            {
                                Next = true;
                                MenuCounter--;
                                if (MenuCounter < 0)
                                {
                                    MenuCounter = gameOverItems.Length - 1;
                                }
                                for (int d = gameOverItems.Length - 1; d >= 0; d--)
                                {
                                    if (MenuCounter == d)
                                    {
                                        gameOverItems[d].GetComponent<Button>().interactable = true;
                                    }
                                    else
                                    {
                                        gameOverItems[d].GetComponent<Button>().interactable = false;
                                    }
                                }
                            }
                        }
                    }
                    if (Input.GetButtonDown("joystick button 0"))
                    {
                        if (gameOverItems[0].GetComponent<Button>().interactable)
                        {
                            // Index 0 leads to the menu and index 1 restarts the level.
                            GotoMenu(true);
                        }
                        else if (gameOverItems[1].GetComponent<Button>().interactable)
                        {
                            Restart();
                        }

                    }
                }
                else
                {
                    failedForFirstTime = false;
                    gameOverItems[0].GetComponent<Button>().interactable = true;
                    gameOverItems[1].GetComponent<Button>().interactable = false;
                }
                // The game-complete panel has two entries and the same pattern; both confirm paths
                // call GotoMenu(true).
                if (gameComplete.activeInHierarchy)
                {
                    if (!completeForFirstTime)
                    {
                        completeForFirstTime = true;
                        MenuCounter = 0;
                        gameCompleteItems[0].GetComponent<Button>().interactable = true;
                        gameCompleteItems[1].GetComponent<Button>().interactable = false;
                    }
                    if (!Next)
                    {
                        if (Input.GetAxisRaw("Vertical") > 0.11077566f || Input.GetAxisRaw("6th axis") > 0.11077566f)
                        {
                            Next = true;
                            MenuCounter++;
                            if (MenuCounter >= gameCompleteItems.Length)
                            {
                                MenuCounter = 0;
                            }
                            for (int d = 0; d < gameCompleteItems.Length; d++)
                            {
                                if (MenuCounter == d)
                                {
                                    gameCompleteItems[d].GetComponent<Button>().interactable = true;
                                }
                                else
                                {
                                    gameCompleteItems[d].GetComponent<Button>().interactable = false;
                                }
                            }
                        }
                        else
                        {
                            if (Input.GetAxisRaw("Vertical") < -0.21077566f || Input.GetAxisRaw("6th axis") < -0.21077566f)
                            {
                                Next = true;
                                MenuCounter--;
                                if (MenuCounter < 0)
                                {
                                    MenuCounter = gameCompleteItems.Length - 1;
                                }
                                for (int d = gameCompleteItems.Length - 1; d >= 0; d--)
                                {
                                    if (MenuCounter == d)
                                    {
                                        gameCompleteItems[d].GetComponent<Button>().interactable = true;
                                    }
                                    else
                                    {
                                        gameCompleteItems[d].GetComponent<Button>().interactable = false;
                                    }
                                }
                            }
                        }
                    }
                    if (Input.GetButtonDown("joystick button 0"))
                    {
                        if (gameCompleteItems[0].GetComponent<Button>().interactable)
                        {
                            GotoMenu(true);
                        }
                        else if (gameCompleteItems[1].GetComponent<Button>().interactable)
                        {
                            GotoMenu(true);
                        }

                    }
                }
                else
                {
                    completeForFirstTime = false;
                    gameCompleteItems[0].GetComponent<Button>().interactable = true;
                    gameCompleteItems[1].GetComponent<Button>().interactable = false;
                }
                // Both vertical axes must read exactly 0 to clear Next; this single check serves
                // the pause, game-over and game-complete panels.
                if ((Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("6th axis") == 0))
                {
                    Next = false;
                }
            }
            else
            {
                // Without gamepad status every button of the three level panels is made
                // interactable again each frame.
                for (int d = 0; d < pauseItems.Length; d++)
                {
                    pauseItems[d].GetComponent<Button>().interactable = true;
                }
                for (int d = 0; d < gameOverItems.Length; d++)
                {
                    gameOverItems[d].GetComponent<Button>().interactable = true;
                }
                for (int d = 0; d < gameCompleteItems.Length; d++)
                {
                    gameCompleteItems[d].GetComponent<Button>().interactable = true;
                }
            }

        }

    }


}
