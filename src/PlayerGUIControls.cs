using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draws the pick-up button and tracks touches on the on-screen buttons. isPickable is switched by
/// enablePickUp and disablePickUp messages.
/// </summary>
public class PlayerGUIControls : MonoBehaviour
{
	public GUISkin guiSkin;
	public Slider health;
	private bool isPickable = false;
	// On-screen touch controls state
	public Rect switchRect = new Rect(0.1f, 0.1f, 0.1f, 0.15f);
	// Defines where the switch-weapon button will be on the screen (in normalized screen coordinates (default values are for Top-left corner))
	public Rect zoomRect = new Rect(0.88f, 0.6f, 0.1f, 0.15f);
	// Defines where the zoom button will be on the screen (in normalized screen coordinates (default values are for Right side of the screen)
	public Rect jumpRect = new Rect(0.8f, 0.1f, 0.1f, 0.15f);
	// Defines where the jump button will be on the screen (in normalized screen coordinates (default values are for Top-right corner)
	
	private Rect pickRect = new Rect(0.55f, 0.5f, 0.2f, 0.15f);
	
	private int switchFingerId = -1;		// ID of the finger which was pressed within the switch button rect
	private int zoomFingerId = -1;		// ID of the finger which was pressed within the zoom button rect
	
	/// <summary>
	/// Turns the normalized rects into pixels once. A later change in screen size is not picked up,
	/// e.g. 0.1 of 1920 wide stays 192 pixels.
	/// </summary>
	void Start()
	{
		switchRect = new  Rect(switchRect.x*Screen.width, switchRect.y*Screen.height, switchRect.width*Screen.width, switchRect.height*Screen.height);
		zoomRect = new  Rect(zoomRect.x*Screen.width, zoomRect.y*Screen.height, zoomRect.width*Screen.width, zoomRect.height*Screen.height);
		pickRect = new  Rect(pickRect.x*Screen.width, pickRect.y*Screen.height, pickRect.width*Screen.width, pickRect.height*Screen.height);
    }

    void OnGUI()
    {
		// Buttons and touches are ignored while the game is paused or nearly so (timeScale at or
		// below 0.1).
		if(Time.timeScale>0.1f)
		{
			if(isPickable)
			{
				// The button's return value is unused, and pickup comes only from the touch check
				// below. customStyles must have at least 6 entries.
				GUI.Button(pickRect, string.Empty,guiSkin.customStyles[5]);
			}
			foreach (Touch touch in Input.touches)
            {
                Vector2 guiTouchPos = touch.position;
                guiTouchPos.y = Screen.height - guiTouchPos.y;	// Invert Y coordinate, as GUI coordinates are different
                
				if (switchRect.Contains(guiTouchPos))	// if the finger is on the switch button
                {
                    if (touch.phase == TouchPhase.Began)	// A finger has touched the screen
                    {
                        switchFingerId = touch.fingerId;
                    }
                    else if(touch.phase != TouchPhase.Stationary && touch.fingerId == switchFingerId)	// A finger has been lifted or has moved off the button
                    {
                    }
                }
                if (zoomRect.Contains(guiTouchPos))		// if the finger is on the zoom button
                {
                    if (touch.phase == TouchPhase.Began)	// A finger has touched the screen
                    {
                        zoomFingerId = touch.fingerId;
                    }
                    else if(touch.phase != TouchPhase.Stationary && touch.fingerId == zoomFingerId)	// A finger has been lifted
                    {
                    }
                }
				// PickItem is sent on Began and on every Stationary frame, so holding a finger
				// still sends it again each OnGUI call.
				if(isPickable && pickRect.Contains(guiTouchPos))
				{
					if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
					{
						// With DontRequireReceiver, nothing happens if no child has PickItem.
						gameObject.BroadcastMessage("PickItem",SendMessageOptions.DontRequireReceiver);
					}
				}
			}	
		}
    }
	
	private void disablePickUp()
	{
		isPickable=false;
	}
	
	private void enablePickUp()
	{
		isPickable=true;
	}
}
