/*
 * Each physics step, casts a one-unit ray forward and sets context buttons from the tag it hits. A
 * "Climbable" object shows the climb button, and a "dropable" object shows the drop button once
 * all three snipers are gone. Otherwise a "dropable" object shows an error image. The public climb
 * and drop methods, called from those buttons, set two static flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class climbingray : MonoBehaviour
{

    public GameObject playerfps;
    public GameObject mainplayer;
    public GameObject sniper1;
    public GameObject sniper2;
    public GameObject sniper3;
    public GameObject errorpng;
    public GameObject p1;
    public GameObject p2;
    public GameObject climbbutton;
    public GameObject dropablebtn;
               
    /// <summary>
    /// These are static, so every instance shares one value; doclimbUp and doclimbDown always set
    /// them opposite to each other.
    /// </summary>
    public static bool climbUp;
    public static bool ClimbDown;
   
	// Use this for initialization
	void Start ()
    {
        climbbutton.SetActive(false);
        dropablebtn.SetActive(false);
	}
	
	void FixedUpdate ()
    {

        // Fwd track
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, fwd, Color.red);
        RaycastHit hit;
        // When the ray hits nothing, no button is changed, so the buttons keep the state from the
        // last hit.
        if (Physics.Raycast(transform.position, fwd, out hit, 1))
            {
            print(hit.transform.gameObject.tag);
            if (hit.transform.gameObject.tag == "Climbable")
                {
                Debug.LogError("up");
                climbbutton.SetActive(true);
                dropablebtn.SetActive(false);
                }
            else if (hit.transform.gameObject.tag == "dropable")
                {
                // Unity objects test false when they are unassigned or destroyed, so this passes
                // only when all three snipers are gone.
                if (!sniper1 && !sniper2 && !sniper3)
                    {
                    Debug.LogError("down");
                    climbbutton.SetActive(false);
                    dropablebtn.SetActive(true);
                    }
                else
                    {
                    climbbutton.SetActive(false);
                    dropablebtn.SetActive(false);
                    errorpng.SetActive(true);
                    }
                }
            else
            {
                climbbutton.SetActive(false);
                dropablebtn.SetActive(false);
                errorpng.SetActive(false);
            }
        }
	}

    public void doclimbUp()
    {
        Debug.LogError("upinside");
        climbUp = true;
        ClimbDown = false;
        // The climb button hides after 7 s, but the next physics step shows it again while the ray
        // still hits a "Climbable" object.
        Invoke("setbuttonoff", 7f);
    }

    public void doclimbDown()
    {
        climbUp = false;
        ClimbDown = true;
        dropablebtn.SetActive(false);
    }

    void setbuttonoff()
    {
        climbbutton.SetActive(false);
    }
}
