/*
 * Tracks whether a gamepad is connected while GUIEvents.SwitchGamePadOn is set, and shows that
 * state on menu and in-game labels. The static isGamePadStatus it sets overrides the
 * touch-controls preference. That preference is loaded from PlayerPrefs on enable and saved
 * whenever isTouchControls is assigned. OnEnable also sets the static instance and shows the
 * gamepad dialog only the first time any instance is enabled in a run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerControlsSwitch : MonoBehaviour
{
	
	public static PlayerControlsSwitch instance;
	public bool jsConnectionStatus;
	private bool lastJsConnectionStatus;
	public Text statusText;
	public Text gamepad_status;
	public Text gamepad_statusGameplay;
	
	public Text FirstIndex;
	public GameObject gamepad_dialogue;
	/// <summary>
	/// Static, so the dialog stays suppressed across scene loads once shown.
	/// </summary>
	public static bool is_gamePad_dialogue=true;
	
	private bool varIsTouchControlsOnly = true;
	string IsTouchControlsString = "GameControls";
	public static bool isGamePadStatus = false;

    private bool GoodTextOff=false;
    private bool BadTextOff=false;
    bool shownGamePadStatus=false;
	
	/// <summary>
	/// A connected gamepad forces false regardless of the saved preference.
	/// </summary>
	public bool isTouchControls {
		get {
			if(!isGamePadStatus)
				return varIsTouchControlsOnly;
			else
				return false;
		}
		set {

			varIsTouchControlsOnly = value;
			UpdateIntoPrefs ();
		}
	}
	
	
	void OnEnable ()
	{
		instance = this;
		
		if (is_gamePad_dialogue) {
			if (gamepad_dialogue) {
				is_gamePad_dialogue = false;
				gamepad_dialogue.SetActive (true);
			}
		}
		
		UpdateFromPrefs ();    // Load settings from last session
	}
    void Start()
    {
        shownGamePadStatus =isGamePadStatus;
    }
	
	
	void Update ()
	{
        Debug.Log("hellooo");

        if (GUIEvents.SwitchGamePadOn)
        {
			
			// Counts empty names so that an array listing only empty names counts as no pad.
			int emptyNames = 0;
			int joystickCount = Input.GetJoystickNames ().Length;
			for (int i =0; i < joystickCount; i++) {
				if (Input.GetJoystickNames () [i].Equals (string.Empty)) {
					emptyNames++;
				}
			}
			
			// Runs before the first-name check below, which may overwrite these labels in the same
			// frame.
			if (Input.GetJoystickNames ().Length > 0) {
				if (gamepad_status) {
					gamepad_status.color=Color.green;
					gamepad_status.text="Gamepad : Connected!";
				}
			} else {
				// An empty list means no pad at all, as an empty name does below.
				if (statusText) {
					// The status flag is only changed when statusText is assigned.
					statusText.text = "Disonnected!";
					isGamePadStatus = false;
				}
                if (gamepad_status)
                {
					gamepad_status.color=Color.red;
					gamepad_status.text="Gamepad : Disonnected!";
				}
			}
			
			
			// True when at least one name is non-empty; for example, names {"", "Pad"} give
			// emptyNames 1 of 2, so it is connected.
			jsConnectionStatus = (Input.GetJoystickNames ().Length > 0 && emptyNames < joystickCount);
			 if (jsConnectionStatus != lastJsConnectionStatus) {
				lastJsConnectionStatus = jsConnectionStatus;
				
			}
			if (Input.GetJoystickNames ().Length > 0) {
				string[] jsNames = Input.GetJoystickNames ();
				Debug.Log (jsNames [0]);
				// Only the first name decides isGamePadStatus, so {"", "Pad"} is reported as
				// disconnected here.
				if (!jsNames [0].Equals (string.Empty)) {
					if (statusText) {
						statusText.text = "Connected!";
						isGamePadStatus = true;
                        GUIEvents.AndroidTVOn = false;
						if (gamepad_status) {
							gamepad_status.color=Color.green;
							gamepad_status.text="Gamepad : Connected!";
						}
					}
				} else {
					if (statusText) {
						statusText.text = "Disonnected!";
						isGamePadStatus = false;
						
					}
					if (gamepad_status) {
						gamepad_status.color=Color.red;
						gamepad_status.text="Gamepad : Disonnected!";
					}
				}
			}
			// The gameplay label updates only outside the "menu" scene and only on a change, then
			// clears after four seconds.
			if(!Application.loadedLevelName.Equals("menu"))
			{
				if(shownGamePadStatus!=isGamePadStatus)
				{
                  shownGamePadStatus=isGamePadStatus;
                   if(shownGamePadStatus)
				   {
						gamepad_statusGameplay.color=Color.green;
						gamepad_statusGameplay.text="Gamepad : Connected!";
				   }
					else{
                      gamepad_statusGameplay.color=Color.red;
                      gamepad_statusGameplay.text="Gamepad : Disonnected!";  
                    }
                  StartCoroutine(SwitchOffText());
                }
            }
        }
        else
        {
				
            // With the switch off, touch controls follow the saved preference again.
            isGamePadStatus=false;	
        }
    }
	
    IEnumerator SwitchOffText()
     {
         yield return new WaitForSeconds(4);
         gamepad_statusGameplay.text = string.Empty;
     }
   
    void GoodStatusTextOff()
    {
        GoodTextOff = true;
        gamepad_status.text = string.Empty;
    }
    void BadStatusTextOff()
    {
        BadTextOff = true;
        gamepad_status.text = string.Empty;
    }
	void UpdateIntoPrefs () //update the values into the player prefs
	{ 
		
		
		PlayerPrefs.SetInt (IsTouchControlsString, varIsTouchControlsOnly ? 1 : 0);
		PlayerPrefs.Save();
	}
	
	void UpdateFromPrefs () //update the prefs into the game
	{
		
		
		// Defaults to 1, so touch controls are on when nothing has been saved.
		varIsTouchControlsOnly = PlayerPrefs.GetInt (IsTouchControlsString, 1) == 1;
	}

	
}
