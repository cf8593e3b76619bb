/*
 * Runs a controls tutorial inside the menu scene as a series of steps, each shown by a text, a
 * hand and an OK button object. There is a touch set of seven steps and a gamepad set of eight,
 * picked by PlayerControlsSwitch.isGamePadStatus. Start collects the step objects from two parent
 * transforms and records the player's pose. StartDemoPlay hides the menu objects, shows the
 * tutorial objects and resets to step 0; Update then waits for the gamepad input each step asks
 * for and calls NextControl to move one step on. After the last step the complete dialog appears,
 * and EndDemoPlay restores the menu and the recorded pose.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuTutorial : MonoBehaviour
{
    public static MenuTutorial instance;

    public GameObject Joystick;
    public SmoothMouseLook smoothMouseLook;
    public Camera mainCamera;
    public Camera weaponCamera;
    public Transform player;
    public PlayerWeapons playerWeapons;

    Quaternion playerStartRotation;
    Vector3 playerStartPosition;
    Vector2 smoothMouseLookStartRotation;
    public GameObject completeDialog, InterruptDialog,GamePadImage ;
    public GameObject NextBtn, NextBtnPad;
    public GameObject[] menuObjs;
    public GameObject[] tutObjs;

    public GameObject tutHandParent,tutHandParentPad;
    public GameObject [] tutText;
    public GameObject [] tutHand;
    public GameObject [] tutOKbtn;

    public GameObject [] tutTextPad;
    public GameObject [] tutHandPad;
    public GameObject [] tutOKbtnPad;

    /// <summary>
    /// Static, so one step index is shared by every instance; it reaches the set's length only at
    /// the moment the demo finishes.
    /// </summary>
    public static int currentControlIndex = -1;
    public GameObject axesBoxes;
    public InputControl inputControl;
    public WeaponBehavior knifeWeaponBehaviour;

    public Text sample;
    public FPSRigidBodyWalker fpsRigidBodyWalker; 
    public FPSPlayer FPSplayerComponenet; 

    /// <summary>
    /// True between StartDemoPlay and EndDemoPlay; Update only reacts to the gamepad while it is
    /// set.
    /// </summary>
    public bool demoStarted;
    public GameObject Knife;
    /// <summary>
    /// Whether the running demo expects a gamepad; Update ends the demo when the pad's connection
    /// state stops matching it.
    /// </summary>
    public static bool gamePadDemoShouldPlay;


    IEnumerator showBanner()
    {
        yield return new WaitForSeconds(0.5f);
        yield break;
    }

    // Use this for initialization
    void Start()
    {
        instance = this;
        currentControlIndex = 0;
        StartCoroutine(showBanner());

        // The children of tutHandParent are taken by position: the first 7 are texts, the next 7
        // hands and the rest OK buttons, with i % 7 giving the step. Example: child 15 goes to
        // tutOKbtn[1]. The Inspector arrays are replaced here, and every step up to 6 is used
        // later, so the parent needs at least 21 children in that order.
        tutText = new GameObject[7];
        tutHand = new GameObject[7];
        tutOKbtn = new GameObject[7];
        for (int i = 0; i < tutHandParent.transform.childCount; i++)
        {
            if (i < 7)
            {
                tutText[i] = tutHandParent.transform.GetChild(i).gameObject;
            }
            else if (i < 14)
            {
                tutHand[i % 7] = tutHandParent.transform.GetChild(i).gameObject;
            }
            else
            {
                tutOKbtn[i % 7] = tutHandParent.transform.GetChild(i).gameObject;
            }
        }
        // Step 0 of each set is visible from the start.
        tutText[currentControlIndex].SetActive(true);
        tutHand[currentControlIndex].SetActive(true);
        tutOKbtn[currentControlIndex].SetActive(true);

        //PadVer
        tutTextPad = new GameObject[8];
        tutHandPad = new GameObject[8];
        tutOKbtnPad = new GameObject[8];
        // Same split for the gamepad set in groups of 8: child 17 goes to tutOKbtnPad[1], and 24
        // children are needed.
        for (int i = 0; i < tutHandParentPad.transform.childCount; i++)
        {
            if (i < 8)
            {
                tutTextPad[i] = tutHandParentPad.transform.GetChild(i).gameObject;
            }
            else if (i < 16)
            {
                tutHandPad[i % 8] = tutHandParentPad.transform.GetChild(i).gameObject;
            }
            else
            {
                tutOKbtnPad[i % 8] = tutHandParentPad.transform.GetChild(i).gameObject;
            }
        }
        tutTextPad[currentControlIndex].SetActive(true);
        tutHandPad[currentControlIndex].SetActive(true);
        tutOKbtnPad[currentControlIndex].SetActive(true);


        // EndDemoPlay puts the player and the look rotation back to the pose taken here.
        playerStartPosition = player.position;
        playerStartRotation = player.rotation;
        smoothMouseLookStartRotation = new Vector2(smoothMouseLook.rotationX, smoothMouseLook.rotationY);
    }

    // Update is called once per frame
    void Update()
    {

        //******************************************************
        //check disconnection of GamePad while a demo runs, once until it ends
        if (GUIEvents.SwitchGamePadOn && demoStarted && !IsInvoking("EndDemoPlay"))
        {
            if (gamePadDemoShouldPlay)
            {
                if (!PlayerControlsSwitch.isGamePadStatus)
                {
                    // The message is only shown; the demo keeps running until EndDemoPlay fires
                    // after 2 s.
                    InterruptDialog.GetComponent<Text>().text = "Your GamePad Is disconnected";
                    InterruptDialog.SetActive(true);
                    Invoke("EndDemoPlay", 2f);
                }
            }
           else //check connection of GamePad while not starting
            {
                if (PlayerControlsSwitch.isGamePadStatus)
                {
                    InterruptDialog.SetActive(true);
                    InterruptDialog.GetComponent<Text>().text = "Your GamePad Is connected";
                    Invoke("EndDemoPlay", 2f);
                }
            }
        }



        //********************************************************

        if (GUIEvents.SwitchGamePadOn && demoStarted && Input.GetJoystickNames().Length > 0)
        {
            string[] joyNames = Input.GetJoystickNames();

            //pressing back
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("joystick button 11"))
            {
                // Back ends the demo at once, and step input below is still read in the same
                // frame.
                EndDemoPlay();
            }

            // An empty first name is skipped, so step input is only read when Unity reports a
            // named pad in the first slot.
            if (!joyNames[0].Equals(string.Empty))
            {
                // Each step waits for its own input; step 7 exists only in the gamepad set of 8.
                if (currentControlIndex == 0)
                {
                    if (Input.GetAxisRaw("Horizontal") != 0 || Input.GetAxisRaw("Vertical") != 0 || Input.GetAxisRaw("5th axis") != 0 || Input.GetAxisRaw("6th axis") != 0)
                    {
                        // Moving either stick also hides the axis boxes that StartDemoPlay showed.
                        axesBoxes.SetActive(false);
                        NextControl();
                    }
                }
                
                else if (currentControlIndex == 1)
                {
                    inputControl.selectNextPress = Input.GetButtonDown("joystick button 0");
                    if (inputControl.selectNextPress = Input.GetButton("joystick button 0"))
                    {
                        // Passing the confirm step hides the Knife object and writes a debug line
                        // into sample.
                        Knife.SetActive(false);
                        sample.text = inputControl + "yes" + inputControl.selectNextPress + " ";
                        
                        NextControl();
                    }
                }
                else if (currentControlIndex == 2)
                {
                    if (Input.GetButtonDown("joystick button 3"))
                        NextControl();
                }
                else if (currentControlIndex == 3)
                {
                    if (Input.GetButtonDown("joystick button 6"))
                        NextControl();
                }
                else if (currentControlIndex == 4)
                {
                    // Waits for the right stick, as step 0 waits for the left one.
                    if (Input.GetAxisRaw("3rd axis") != 0 ||
                        Input.GetAxisRaw("4th axis") != 0)
                    {
                        NextControl();
                    }
                }
                else if (currentControlIndex == 5)
                {
                    // Button 5 needs a fresh press, while button 7 only has to be held.
                    if (Input.GetButtonDown("joystick button 5") ||
                         Input.GetButton("joystick button 7"))
                    {
                        FPSplayerComponenet.zoomed = false;
                        NextControl();
                    }
                }
                else if (currentControlIndex == 6)
                {
                    if (Input.GetButtonDown("joystick button 0") && !IsInvoking("NextControl"))
                    {
                        // The advance is delayed by 2 s; presses in that window queue no other.
                        if (Input.GetAxisRaw("Y axis") != 0.01077566f || Input.GetAxisRaw("6th axis") != 0f)
                            Invoke("NextControl", 2);
                    }
                }
                else if (currentControlIndex == 7)
                {
                    // As in step 6, the IsInvoking check keeps repeated presses from stacking
                    // advances during the 1 s delay.
                    if (Input.GetButtonDown("joystick button 2") && !IsInvoking("NextControl"))
                        Invoke("NextControl", 1);
                }

            }
        }
    }

    /// <summary>
    /// Hides every step object except step 0 in both sets, since those loops start at 1. For the
    /// gamepad set it then hides all texts and hands and shows step 0 again, leaving one step
    /// visible.
    /// </summary>
    public void StartDemoPlay()
    {
        
        //remove active objects
        for (int i = 1; i < tutText.Length; i++)
        {
            tutText[i].SetActive(false);
        }
        for (int i = 1; i < tutHand.Length; i++)
        {
            tutHand[i].SetActive(false);
        }
        for (int i = 1; i < tutOKbtn.Length; i++)
        {
            tutOKbtn[i].SetActive(false);
        }

        for (int i = 1; i < tutTextPad.Length; i++)
        {
            tutTextPad[i].SetActive(false);
        }
        for (int i = 1; i < tutHandPad.Length; i++)
        {
            tutHandPad[i].SetActive(false);
        }
        for (int i = 1; i < tutOKbtnPad.Length; i++)
        {
            tutOKbtnPad[i].SetActive(false);
        }

        currentControlIndex = 0;
        this.Joystick.SetActive(true);
        // The axis boxes for step 0 appear only when the first joystick name is non-empty.
        if (Input.GetJoystickNames().Length > 0)
        {
            string[] joyNames = Input.GetJoystickNames();
            Debug.Log(joyNames[0]);

            if (!joyNames[0].Equals(string.Empty))
            {
                axesBoxes.SetActive(true);
            }
        }

        demoStarted = true;
        for (int i = 0; i < tutTextPad.Length; i++)
        {
            tutTextPad[i].SetActive(false);
        }
        for (int i = 0; i < tutHandPad.Length; i++)
        {
            tutHandPad[i].SetActive(false);
        }
        tutTextPad[0].SetActive(true);
        tutHandPad[0].SetActive(true);
        tutOKbtnPad[0].SetActive(true);
        fpsRigidBodyWalker.crouched = false;


        

        // Only one set's parent is shown, chosen by the pad status at start; NextControl later
        // uses the same status to pick a set.
        if (!PlayerControlsSwitch.isGamePadStatus)
        {
            tutHandParent.SetActive(true);
            GamePadImage.SetActive(false);
            tutHandParentPad.SetActive(false);
        }
        else
        {
            tutHandParent.SetActive(false);
            GamePadImage.SetActive(true);
            tutHandParentPad.SetActive(true);
        }

        // Swaps the menu out and the tutorial in; EndDemoPlay reverses both lists.
        for (int i = 0; i < menuObjs.Length; i++)
        {
            menuObjs[i].SetActive(false);
        }
        for (int i = 0; i < tutObjs.Length; i++)
        {
            tutObjs[i].SetActive(true);
        }

        // If another weapon is out, slot 0 is marked as owned and selected through the
        // PlayerWeapons coroutine.
        if (playerWeapons.currentWeapon != 0)
        {
            playerWeapons.weaponOrder[0].GetComponent<WeaponBehavior>().haveWeapon = true;
            StartCoroutine(playerWeapons.SelectWeapon(0, false));
        }
        // Controls are unlocked last; EndDemoPlayDialog locks them again at the end.
        InputControl.instance.lockControls = false;


    }

    /// <summary>
    /// Locks controls, hides the Next button of the active set, shows the complete dialog and
    /// leaves EndDemoPlay to run one second later.
    /// </summary>
    public void EndDemoPlayDialog()
    {
        if (!PlayerControlsSwitch.isGamePadStatus)
        {
            InputControl.instance.lockControls = true;
            NextBtn.SetActive(false);
            completeDialog.SetActive(true);
            Invoke("EndDemoPlay", 1f);
        }
        else
        {
            InputControl.instance.lockControls = true;
            NextBtnPad.SetActive(false);
            completeDialog.SetActive(true);

            Invoke("EndDemoPlay", 1f);
        }

    }

    /// <summary>
    /// Resets the run: it clears demoStarted, hides the interrupt and complete dialogs, brings the
    /// menu back, shows step 0 of both sets and puts the player at the pose Start recorded. It runs
    /// directly on back, and through Invoke after an interrupt or the complete dialog.
    /// </summary>
    public void EndDemoPlay()
    {
        this.Joystick.SetActive(false);
        demoStarted = false;
        
        InterruptDialog.SetActive(false);
        for (int i = 0; i < tutObjs.Length; i++)
        {
            // Skips entries that are unassigned or whose object has been destroyed.
            if (tutObjs[i])
            {
                tutObjs[i].SetActive(false);
            }
        }
        for (int i = 0; i < menuObjs.Length; i++)
        {
            menuObjs[i].SetActive(true);
        }

        currentControlIndex = 0;
        tutText[currentControlIndex].SetActive(true);
        tutHand[currentControlIndex].SetActive(true);
        tutOKbtn[currentControlIndex].SetActive(true);

        completeDialog.SetActive(false);

        player.position = playerStartPosition;
        player.rotation = playerStartRotation;
        smoothMouseLook.rotationX = smoothMouseLookStartRotation.x;
        smoothMouseLook.rotationY = smoothMouseLookStartRotation.y;


        // Depends on MenuGUIManager.instance, which that class's Start assigns.
        MenuGUIManager.instance.ShowMenuAds();


        for (int i = 0; i < tutObjs.Length; i++)
        {
            if (tutObjs[i])
            {
                tutObjs[i].SetActive(false);
            }
        }
        for (int i = 0; i < menuObjs.Length; i++)
        {
            menuObjs[i].SetActive(true);
        }
  

        //In xbox
        tutTextPad[currentControlIndex].SetActive(false);
        tutHandPad[currentControlIndex].SetActive(false);
        tutOKbtnPad[currentControlIndex].SetActive(false);

        // Step 0 of the gamepad set is hidden just above and shown again here, so it ends visible.
        currentControlIndex = 0;
        tutTextPad[currentControlIndex].SetActive(true);
        tutHandPad[currentControlIndex].SetActive(true);
        tutOKbtnPad[currentControlIndex].SetActive(true);

        completeDialog.SetActive(false);

        player.position = playerStartPosition;
        player.rotation = playerStartRotation;
        smoothMouseLook.rotationX = smoothMouseLookStartRotation.x;
        smoothMouseLook.rotationY = smoothMouseLookStartRotation.y;

        MenuGUIManager.instance.ShowMenuAds();
    }

    /// <summary>
    /// Hides the current step of the set that matches the pad status, moves on and shows the next
    /// step. Example: in the touch set of 7, step 6 becomes 7, which is not below 7, so the demo
    /// finishes; the gamepad set of 8 finishes at 8.
    /// </summary>
    public void NextControl()
    {
        if (!PlayerControlsSwitch.isGamePadStatus)
        {
            tutText[currentControlIndex].SetActive(false);
            tutHand[currentControlIndex].SetActive(false);
            tutOKbtn[currentControlIndex].SetActive(false);

            currentControlIndex++;

            if (currentControlIndex < tutHand.Length)
            {
                tutText[currentControlIndex].SetActive(true);
                tutHand[currentControlIndex].SetActive(true);
                tutOKbtn[currentControlIndex].SetActive(true);
            }
            else
            {
                // If the end is reached while back or confirm is pressed, EndDemoPlay runs right
                // away and no dialog opens.
                if (Input.GetButtonDown("joystick button 0") || Input.GetKeyDown(KeyCode.Escape) ||
                  Input.GetButtonDown("joystick button 11"))
                {
                    EndDemoPlay();
                }
                else
                    EndDemoPlayDialog();
            }
        }
        else
        {
            tutTextPad[currentControlIndex].SetActive(false);
            tutHandPad[currentControlIndex].SetActive(false);
            tutOKbtnPad[currentControlIndex].SetActive(false);

            currentControlIndex++;
            if (currentControlIndex < tutHandPad.Length)
            {
                tutTextPad[currentControlIndex].SetActive(true);
                tutHandPad[currentControlIndex].SetActive(true);
                tutOKbtnPad[currentControlIndex].SetActive(true);
            }
            else
            {
                // Leaving the gamepad set also hides the pad picture and the pad step parent
                // before finishing.
                GamePadImage.SetActive(false);
                tutHandParentPad.SetActive(false);
                if (Input.GetButtonDown("joystick button 0") || Input.GetKeyDown(KeyCode.Escape) ||
                   Input.GetButtonDown("joystick button 11"))
                {
                    EndDemoPlay();
                }
                else
                    EndDemoPlayDialog();

            }
        }
    }


}
