/*
 * Turns touch, gamepad and keyboard input into public flags and axis values that other scripts
 * read, most likely through the static instance. Start converts each button rect from screen
 * fractions to pixels, and Update then fills the values once per frame. Whether Update reads
 * touches or a pad depends on PlayerControlsSwitch.isGamePadStatus. On touch, each on-screen
 * button remembers the finger that pressed it, so that only that finger releases it. A separate
 * finger drag over the touchRect areas drives lookX and lookY. Update also sets weaponCam's depth
 * and roll from the sign of its field of view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//This Class is used to handle Both Mobile touch input and Gamepad Input through Jostick.
//On Mobile Platform, User has to swipe the Screen in order to rotate the Camera. On PC, yoou need to use an Xbox 360 controller for gamepad controls to work.

public class InputControl : MonoBehaviour {

	public Text texTestForMoveY;
	public Text horizontal;
	public Text vertical;


	//ButtonControls
	[HideInInspector]
	public bool fireHold, reloadPress,fireModePress,jumpHold, jumpPress,crouchHold, proneHold,sprintHold,zoomHold;
	/// <summary>
	/// HideInInspector keeps these fields public for other scripts while hiding them from the
	/// Inspector.
	/// </summary>
	[HideInInspector]
	public bool leanLeftHold,leanRightHold,useHold,holsterPress,dropPress,bulletTimePress, moveHold, movePress;
	[HideInInspector]
	public bool throwHold, helpPress,pausePress,restartHold,exitHold;
	[HideInInspector]
	public bool selectNextPress, selectPrevPress,selectWeap1Press,selectWeap2Press,selectWeap3Press,selectWeap4Press,selectWeap5Press,selectWeap6Press, selectWeap7Press, selectWeap8Press, selectWeap9Press,selectWeap0Press;

	//Mouse ScrollWheel Axis Control
	[HideInInspector]
	public float mouseWheel;
	[HideInInspector]
	public float mouseWheelGamepad;

		//Screen Buttton Controls
	[HideInInspector]
	public bool leftHold,rightHold,forwardHold,backHold;
	[HideInInspector]
	public float moveXButton, moveYButton;
	private Vector2 moveInput;
	private Vector2 lookInput;


	//Movemnt Controls
	[HideInInspector]
	public float moveX,moveY,KeyBoardmoveX, KeyBoardmoveY;

	//Rotate Controls
	[HideInInspector]
	public float lookX,lookY,MouselookX,MouselookY;

	//XBOX DPad
	[HideInInspector]
	public bool xboxDpadLeftHold,xboxDpadRightHold, xboxDpadUpHold,xboxDpadDownHold,xboxDpadLeftPress,xboxDpadRightPress,xboxDpadUpPress,xboxDpadDownPress;
	private bool xbdpLstate,xbdpRstate,xbdpUstate,xbdpDstate;
	[HideInInspector]
	public float deadzone =  0.25f;

	public Texture fireTex;
	public Texture reloadTex;
	public Texture zoomTex;
	public Texture switchTex;
	public Texture runTex;
	public Texture standCTex;
	public Texture pickTex;


	/// <summary>
	/// Rects are given as fractions of the screen, measured from the top left, and Start turns them
	/// into pixels. For example, on 1920x1080 fireRect becomes x 1689.6, y 756, width 192, height
	/// 162. With these defaults runRect and standCRect cover the same area, so one touch there can
	/// hit both.
	/// </summary>
	public Rect fireRect = new Rect (0.88f, 0.7f, 0.1f, 0.15f);
	/// <summary>
	/// A finger id of -1 means no finger owns that button yet.
	/// </summary>
	private int fireFingerId = -1;
	public Rect reloadRect = new Rect (0.8f, 0.7f, 0.1f, 0.15f);
	private int reloadFingerId = -1;
	public Rect zoomRect = new Rect (0.88f, 0.6f, 0.1f, 0.15f);
	private int zoomFingerId = -1;
	public Rect switchRect = new Rect (0.1f, 0.1f, 0.1f, 0.15f);
	private int switchFingerId = -1;
	public Rect runRect=new Rect(0.8f,0.1f,0.1f,0.15f);
	private int runFingerId=-1;
	public Rect standCRect=new Rect(0.8f,0.1f,0.1f,0.15f);
	private int standCFingerId=-1;
	public Rect pickRect=new Rect(0.45f,0.6f,0.2f,0.2f);
	/// <summary>
	/// UpdateTouch tests these against the raw touch position, so their y runs up from the bottom
	/// of the screen, unlike the button rects.
	/// </summary>
	public Rect[] touchRect;
	public bool lockControls;
	/// <summary>
	/// One id is shared by all touchRect areas, so only one finger drives the look at a time.
	/// </summary>
	private int touchFingerId=-1;
	public GameObject joystcikBaseChild;
	public static bool isPickable=false;

	/// <summary>
	/// Awake sets this; if several instances exist, the last one to wake is kept.
	/// </summary>
	public static InputControl instance;


	void Awake(){
		instance = this;
	}

	void Start () {

		
		
		fireRect = new Rect(fireRect.x*Screen.width,fireRect.y*Screen.height,fireRect.width*Screen.width,fireRect.height*Screen.height);
		reloadRect = new Rect(reloadRect.x*Screen.width,reloadRect.y*Screen.height,reloadRect.width*Screen.width,reloadRect.height*Screen.height);
		switchRect = new Rect(switchRect.x*Screen.width,switchRect.y*Screen.height,switchRect.width*Screen.width,switchRect.height*Screen.height);
		zoomRect = new Rect(zoomRect.x*Screen.width,zoomRect.y*Screen.height,zoomRect.width*Screen.width,zoomRect.height*Screen.height);
		runRect = new Rect(runRect.x*Screen.width,runRect.y*Screen.height,runRect.width*Screen.width,runRect.height*Screen.height);
		standCRect = new Rect(standCRect.x*Screen.width,standCRect.y*Screen.height,standCRect.width*Screen.width,standCRect.height*Screen.height);
		pickRect = new Rect(pickRect.x*Screen.width,pickRect.y*Screen.height,pickRect.width*Screen.width,pickRect.height*Screen.height);
	
		for (int i = 0; i < touchRect.Length; i++) {
			// Every look area starts with no owning finger.
			touchFingerId=-1;
			touchRect[i] = new Rect(touchRect[i].x * Screen.width, touchRect[i].y * Screen.height, touchRect[i].width * Screen.width, touchRect[i].height * Screen.height);
		}
		
		// isPickable is static and would outlive the scene, so each Start clears it.
		isPickable = false;
		lockControls = false;
	}
	void OnGUIs(){
		GUI.Button(fireRect,fireTex,"");
		GUI.Button(zoomRect,zoomTex,"");
		GUI.Button(switchRect,switchTex,"");
		GUI.Button(reloadRect,reloadTex,"");
		GUI.Button(runRect,runTex,"");
		GUI.Button(standCRect,standCTex,"");

		// The pick texture shows only while an item can be picked up.
		if(isPickable)
			GUI.DrawTexture(pickRect,pickTex);
	}

	/// <summary>
	/// The look finger's position at its last Moved event, in raw touch pixels.
	/// </summary>
	Vector2 lastTouch=Vector2.zero;

	/// <summary>
	/// Called before GamePadControls each frame, so the flags that use |= there start from false.
	/// Flags not listed here, such as reloadPress, sprintHold and useHold, keep their values.
	/// </summary>
	public void ResetControlValues(){
		moveX=0f;
		moveY= 0f ;
		lookX =0f;
		lookY =0f;
		MouselookX=0f;              
		MouselookY=0f ;               
		KeyBoardmoveX = 0f;
		KeyBoardmoveY = 0f;
		fireHold = false;
		selectNextPress = false;
		zoomHold=false;
		crouchHold=false;
		
	}
	void GamePadControls(){
		
		// Right-stick axes are scaled by 10 to give a larger look step than a touch drag.
		lookX = Input.GetAxis("3rd axis") * 10;
		lookY = Input.GetAxis("4th axis") * 10;
		
		moveX = Input.GetAxis("Horizontal");  
		moveY = -1 * Input.GetAxis("Vertical");
		if(isPickable)
			useHold = Input.GetButton("joystick button 0")||Input.GetKey(KeyCode.Space);

		// In the menu scene, at tutorial step 1, button 0 also advances the tutorial.
		if (Application.loadedLevelName.Equals ("menu")&&MenuTutorial.currentControlIndex==1) {
			selectNextPress|= Input.GetButton ("joystick button 0");
		}

		if(CameraClimber.canClimb)
			if (Input.GetButton("joystick button 0")||Input.GetKey(KeyCode.F)){
				// climbNow is only ever set to true here, never cleared.
				CameraClimber.climbNow = true;
			}
		
		mouseWheel = Input.GetAxis("Mouse ScrollWheel");
		
		selectNextPress |= Input.GetButton("joystick button 3")||Input.GetKeyDown(KeyCode.Alpha1);
		
		fireHold |= Input.GetButton("joystick button 5")||Input.GetButton("joystick button 7")||Input.GetKey(KeyCode.Mouse0);
		// A trigger-style axis above 0.1 counts as pressed.
		if(Input.GetAxis("12th axis") >0.1 ||  Input.GetAxis("15th axis") >0.1)
			fireHold=true;
		
		if(Input.GetAxis("13th axis") >0.1 ||  Input.GetAxis("14th axis") >0.1)
			zoomHold =true;
		
		zoomHold |= Input.GetButton("joystick button 6")||Input.GetButton("joystick button 4")||Input.GetKey(KeyCode.Mouse2)||Input.GetKey(KeyCode.Q); 
		
		crouchHold |= Input.GetButton("joystick button 2")||Input.GetKey(KeyCode.R);
		 // Button 0 also drives sprint, and it drives use, climb and the tutorial step when those
		 // are active.
		 sprintHold =  Input.GetButton("joystick button 0"); 
		
	}

	void Update () {
		if(!PlayerControlsSwitch.isGamePadStatus){
			// UpdateTouch sets look only on a Moved event, so clearing it first stops the camera
			// turning from an old value.
			lookX =0f;
			lookY =0f;
			if(!lockControls){
			if(!Application.loadedLevelName.Equals("menu")){
				UpdateTouch();
			}else
				if(MenuTutorial.instance.demoStarted){
				UpdateTouch();
			}
			}else{
				
				// While controls are locked, only fire is released; the other flags keep their
				// values.
				fireHold=false;
			}
			
		}else{
			if(!lockControls)
				if(Input.GetJoystickNames().Length >0){
					string[] names = Input.GetJoystickNames();
					Debug.Log(names[0]);
					// An empty first joystick name is treated as no pad, and touch is used
					// instead.
					if(names[0].Equals(""))
						UpdateTouch();
					else{
						ResetControlValues();
						GamePadControls();
					}
				}else
					// No pad is left, so nothing it set stays held.
					ResetControlValues();
		}
		
		
		
		// A negative field of view places the camera at local z 0.15 with a roll of 180. Otherwise
		// it goes to z 0 with no roll, and this runs every frame.
		if(weaponCam ){
			if(weaponCam.fieldOfView <0){
				weaponCam.transform.localPosition=new Vector3(weaponCam.transform.localPosition.x,weaponCam.transform.localPosition.y,0.15f);
				weaponCam.transform.eulerAngles = new Vector3(weaponCam.transform.eulerAngles.x,weaponCam.transform.eulerAngles.y,180);
			}else{
				weaponCam.transform.localPosition = new Vector3(weaponCam.transform.localPosition.x,weaponCam.transform.localPosition.y,0f);
				weaponCam.transform.eulerAngles = new Vector3(weaponCam.transform.eulerAngles.x,weaponCam.transform.eulerAngles.y,0);
			}
		}
	}
	void UpdateTouch(){
		
		foreach (Touch touch in Input.touches) {
			Vector2 fingerPos = touch.position;
			// Touch y counts up from the bottom while the GUI rects count down from the top, so y
			// is flipped to test the button rects.
			fingerPos.y = Screen.height-fingerPos.y;
			if (fireRect.Contains(fingerPos)) {
				if(touch.phase == TouchPhase.Began){
					fireFingerId = touch.fingerId;
					fireHold = true;
				}
				else
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ||touch.phase == TouchPhase.Moved){
					if(touch.fingerId == fireFingerId){
						fireHold = false;
					}
				}
				
				
			} else if(touch.fingerId == fireFingerId){
				fireHold=false;
			}

			if (reloadRect.Contains(fingerPos)) {
				if(touch.phase == TouchPhase.Began){
					reloadFingerId = touch.fingerId;
					reloadPress = true;
				}
				else
				if(touch.phase != TouchPhase.Stationary){
					if(touch.fingerId == reloadFingerId){
						reloadPress = false;
					}
				}
			} else if(touch.phase != TouchPhase.Stationary && touch.fingerId == reloadFingerId){
				reloadPress = false;
			}
			
			if (switchRect.Contains(fingerPos)) {
				if(touch.phase == TouchPhase.Began){
					switchFingerId = touch.fingerId;
					selectNextPress = true;
				}
				else
				if(touch.phase != TouchPhase.Stationary){
					if(touch.fingerId == switchFingerId){
						selectNextPress = false;
					}
				}
			} else if(touch.phase != TouchPhase.Stationary && touch.fingerId == switchFingerId){
				selectNextPress = false;
			}
			Debug.LogError("Zoomhold"+zoomHold);



			// While zoomed, sprint cannot be started. Since zoom is tested further down, this uses
			// zoom from earlier touches or frames.
			if (runRect.Contains(fingerPos)&&zoomHold==false) {
				
				
				if(touch.phase == TouchPhase.Began){
					runFingerId = touch.fingerId;
					sprintHold = true;
				}else
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
					if(touch.fingerId == runFingerId){
						sprintHold = false;
					}
				}
				
				Debug.LogError("Running");
				
			} else if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == runFingerId){
				// The finger that started the sprint ends it wherever it lifts.
				sprintHold = false;
			}




			if(standCRect.Contains(fingerPos)){
				
				
				if(touch.phase == TouchPhase.Began){
					standCFingerId = touch.fingerId;
					crouchHold = true;
				}else
				if(touch.phase != TouchPhase.Stationary){
					if(touch.fingerId == standCFingerId){
						crouchHold = false;
					}
				}
				
			} else if(touch.phase != TouchPhase.Stationary && touch.fingerId == standCFingerId){
				crouchHold = false;
			}
             
			if (zoomRect.Contains(fingerPos)) {
				if(touch.phase == TouchPhase.Began){
					zoomFingerId = touch.fingerId;
					zoomHold = true;
				}
				else
				if(touch.phase != TouchPhase.Stationary){
					if(touch.fingerId == zoomFingerId){
						zoomHold = false;
					}
				}
				
			} else if(touch.phase != TouchPhase.Stationary && touch.fingerId == zoomFingerId){
				zoomHold = false;
			}
			for (int i = 0; i < touchRect.Length; i++) {
				// Unflipped position, matching how touchRect is laid out.
				if (touchRect [i].Contains (touch.position)) {
					if (touch.phase == TouchPhase.Began) {
						// A new finger claims the look only when no other finger owns it.
						if (touchFingerId == -1) {
							lastTouch = touch.position;
							touchFingerId = touch.fingerId;
						}
					}
					else{
						if(touchFingerId == touch.fingerId){
							if(touch.phase == TouchPhase.Moved){
								Vector2 currentTouch = touch.position;
								
								Vector2 offset = currentTouch - lastTouch;
								
								// Look values are the raw pixel change of the owning finger's Moved
								// event this frame; Update clears them each frame.
								lookX = offset.x;
								// For example, from (500,300) to (520,290) this gives lookX 20 and
								// lookY -10.
								lookY = offset.y;
								
								lastTouch=currentTouch;

							}
						}
					}
				}
				// This is checked for every area, not just the one under the finger, so lifting
				// anywhere frees the look.
				if (touchFingerId == touch.fingerId) {
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						lastTouch = Vector2.zero;
						touchFingerId = -1;
					}
				}
				// With the joystick base inactive, only the first touchRect is tested.
				if (!joystcikBaseChild.activeInHierarchy)
					break;
			}
			
			
			//For Use Button//
			
			if (pickRect.Contains(fingerPos)&&isPickable) {
				// A Moved, Ended or Canceled touch on the pick button clears useHold. A touch
				// outside it leaves useHold unchanged.
				if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary){
					useHold = true;
				}
				else
				if(touch.phase != TouchPhase.Stationary){
					useHold = false;
				}

			}
		}
	}
	public Camera weaponCam;

	
	/// <summary>
	/// Maps keyboard and mouse keys with plain assignments, so each call overwrites the last frame.
	/// GetKeyDown flags, zoom included, are true only on the frame the key goes down. Space drives
	/// jump, use and climbing together.
	/// </summary>
	void UpdateNull(){
		
		if(CameraClimber.canClimb)
			if (Input.GetKey(KeyCode.Space)){
				CameraClimber.climbNow = true;
			}
		
		mouseWheel = Input.GetAxis("Mouse ScrollWheel");
		
		fireHold = Input.GetKey(KeyCode.Mouse0);
		
		
		zoomHold = Input.GetKeyDown(KeyCode.Q);
		
		reloadPress = Input.GetKeyDown(KeyCode.C);
		fireModePress = Input.GetKeyDown(KeyCode.M);
		
		
		
		jumpHold = Input.GetKey(KeyCode.Space);
		
		jumpPress = Input.GetKeyDown(KeyCode.F);
		
		crouchHold = Input.GetKey(KeyCode.R);
		sprintHold = Input.GetKey(KeyCode.LeftShift);
		
		
		leanRightHold = Input.GetKey(KeyCode.E);
		
		useHold = Input.GetKey(KeyCode.Space);
		
		helpPress = Input.GetKeyDown(KeyCode.F1);
		
		
		restartHold =Input.GetKey(KeyCode.V);
		selectNextPress = Input.GetKeyDown (KeyCode.Alpha1);
		selectPrevPress = Input.GetKeyDown(KeyCode.P);
		
		selectWeap2Press = Input.GetKeyDown (KeyCode.Alpha2);
		selectWeap3Press = Input.GetKeyDown (KeyCode.Alpha3);
		selectWeap4Press = Input.GetKeyDown (KeyCode.Alpha4);
		selectWeap5Press = Input.GetKeyDown (KeyCode.Alpha5);
		selectWeap6Press = Input.GetKeyDown (KeyCode.Alpha6);
		selectWeap7Press = Input.GetKeyDown (KeyCode.Alpha7);
		selectWeap8Press = Input.GetKeyDown (KeyCode.Alpha8);
		selectWeap9Press = Input.GetKeyDown (KeyCode.Alpha9);
		selectWeap0Press = Input.GetKeyDown (KeyCode.Alpha0);
		
	}
	//******ACCELERATE INPUT FOR SMOOTH CAMERA******//
	
	private float AccelerateInput(float input){
		// Reduces to input*|input|*smoothDeltaTime*60, keeping the sign and squaring the size. For
		// example, input 0.5 gives 0.25 at 60 fps and 0.5 at 30 fps.
		return 0.25f * input * (Mathf.Abs(input) * 4) * Time.smoothDeltaTime * 60;
	}
	
	//KEEP THE SCREEN DISPLAYS WITHIN RECTANGLE AREA EVEN WHEN SCREEN SIZE CHANGES//
	
	private Rect Clamp (Rect position){              
		// Each edge is checked in turn, and the left edge is checked after the right one. A rect
		// wider than the screen thus ends at x 0: width 2000 on a 1920 screen first gives -80,
		// then 0.
		if ( position.x + position.width > Screen.width ) {                              
			position.x = (Screen.width - position.width); 
			
		}
		if ( position.x < 0 ) {
			position.x = 0; 
			
		}
		if ( position.y + position.height > Screen.height ) {
			position.y = (Screen.height - position.height );
		}
		if ( position.y < 0 ) {
			position.y = 0 ;
		}
		return position;
	}
	
}
