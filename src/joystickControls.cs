/*
 * On Android, copies the joystick position into the player's InputControl each frame, truncated
 * toward zero to whole numbers.
 */
using UnityEngine;

public class joystickControls : MonoBehaviour {
	public InputControl player;
	public Joystick js;
	
	void Start () {
	if(js==null) js = GetComponent<Joystick>();
	if(!player) player = GameObject.FindWithTag("Player").GetComponent<InputControl>();
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			player.moveX = (int)js.position.x;
			player.moveY = (int)js.position.y;
		}
	}
}
