/*
 * Singleton that relays briefing and helicopter instruction IDs to its parent's ancestors and runs
 * the sniper-camera intro. After the briefing, UpdateGroundInstructionQueue sends every ground
 * instruction and locks input. It shows the skip object and enables the sniper camera right away.
 * 17 s later it starts the camera's sniperShow animation unless GameStartManger.sniperShowEnd is
 * set. UnLockControls releases input.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GHQCommunication : MonoBehaviour {

	public Instruction[] ground_instructions;
	public Instruction[] heli_instructions;

	public GameObject skip;

	/// <summary>
	/// Assigned in Awake, so the last instance to wake is the one returned.
	/// </summary>
	public static GHQCommunication instance {get; private set;}

	void Awake () {
		instance = this;
	}
	
	// called after briefing ends
	public void UpdateGroundInstructionQueue () {
		foreach (Instruction i in ground_instructions) {
			transform.parent.SendMessageUpwards ("ShowInstruction", i.instructionID, SendMessageOptions.DontRequireReceiver);
		}
        InputControl.instance.lockControls = true;
        // The camera and skip object appear at once; only the animation waits 17 s.
        Invoke("SniperCamera", 17f);
        BeforeSniperCamera();
	}

	// called after heli crash - heli destruction sequence
	public void UpdateHeliInstructionQueue () {		
		foreach (Instruction i in heli_instructions) {
			transform.parent.SendMessageUpwards ("ShowInstruction", i.instructionID, SendMessageOptions.DontRequireReceiver);
		}
	}

    IEnumerator Delay(float d)
    {
        yield return new WaitForSeconds(d);
    }
    void SniperCamera()
    {
        if (!GameStartManger.sniperShowEnd)
        {
            GameObject sniperCamera = GameObject.FindGameObjectWithTag("SniperCamera");
            sniperCamera.GetComponent<Animator>().SetBool("sniperShow", true);
        }
    }

    void BeforeSniperCamera()
    {
        skip.SetActive(true);
        GameObject sniperCamera = GameObject.FindGameObjectWithTag("SniperCamera");
        sniperCamera.GetComponent<Camera>().enabled = true;
    }
    public void UnLockControls()
    {
        InputControl.instance.lockControls = false;
    }
	/// <summary>
	/// Sent only to the parent object's components, not further up.
	/// </summary>
	public void PauseGHQ (bool pause) {
		if (transform.parent) {
			transform.parent.SendMessage ("GamePaused", pause, SendMessageOptions.DontRequireReceiver);
		}
	}

}
