/*
 * Moves the player between two ladder end points when the static climb flags on climbingray are
 * set while the player is inside this trigger. OnTriggerStay plays the matching camera animation,
 * records the player and sets a direction flag, and the next Update teleports the player and
 * clears both. Three seconds later OffCamer hides the camera and clears the climb flags. On the
 * downward path Levelcomp also runs five seconds later: it pauses time, shows the objective and
 * starts the ad coroutine.
 */
using UnityEngine;
using System.Collections;

public class PLayerLadderClimber : MonoBehaviour
{
    public GameObject cameraObj;
    public GameObject Objective1;
    bool upWard;
    bool downWard;
    /// <summary>
    /// Set by OnTriggerStay and cleared by Update after one teleport, so the move happens once per
    /// climb request.
    /// </summary>
    GameObject player;
    public Transform nextPosition,up,down;
    /// <summary>
    /// Keeps compads from showing ads more than once for this component.
    /// </summary>
    bool adscall;
	void Start ()
    {
        
        adscall = false;
        
    }
	
	
	void Update ()
    {

        if (player)
        {
            if (upWard)
            {
                // Update reads the direction flags set in OnTriggerStay, so the teleport waits
                // until the next frame after the trigger fires.
                player.transform.position = down.position;
                upWard = false;
                player = null;
            }
            else if (downWard)
            {
                player.transform.position = up.position;
                downWard = false;
                player = null;
            }
        }
    }
    /// <summary>
    /// Runs on every physics step while the player stays inside, so these branches repeat for as
    /// long as the climb flags stay set; each delayed call is queued only while none is pending.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.tag.Contains("Player"))
        {
            if (climbingray.climbUp)
            {
                Debug.LogError("ffe");
                cameraObj.SetActive(true);
                cameraObj.GetComponent<Animation>().Play("CameraClimbingAnimation");
                cameraObj.GetComponent<Animation>().Stop("CameraClimbingAnimationDown");
                upWard = true;
                downWard = false;
                player = col.gameObject;
                if (!IsInvoking("OffCamer"))
                    Invoke("OffCamer", 3);
               
               
            }
            else
            {
                if (climbingray.ClimbDown)
                {
                    Debug.LogError("xdxxxx");
                    cameraObj.SetActive(true);
                    
                    cameraObj.GetComponent<Animation>().Stop("CameraClimbingAnimation");
                    cameraObj.GetComponent<Animation>().Play("CameraClimbingAnimationDown");
                    upWard = false;
                    downWard = true;
                    player = col.gameObject;
                    // Writes the unlock only when the key already exists, so a first-time player
                    // gets no UnlockedLevel entry here.
                    if (PlayerPrefs.HasKey("UnlockedLevel"))
                    {
                        PlayerPrefs.SetInt("UnlockedLevel", 2);
                        PlayerPrefs.Save();
                    }
                    if (!IsInvoking("OffCamer"))
                        Invoke("OffCamer", 3);
                    if (!IsInvoking("Levelcomp"))
                        Invoke("Levelcomp", 5);

                     
                }
                
            }
            
        }
        

    }
    /// <summary>
    /// Clearing both static climb flags stops OnTriggerStay from re-entering its branches, which
    /// otherwise repeat every physics step.
    /// </summary>
    void OffCamer()
    {
        cameraObj.SetActive(false);
        climbingray.ClimbDown = false;
        climbingray.climbUp = false;
    }
    
    void Levelcomp()
    {
        // With timeScale at zero, scaled-time timers and physics stop until something restores it.
        Time.timeScale = 0;
        Objective1.SetActive(true);
        StartCoroutine("compads");

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag.Contains("Player"))
        {
           
        }
        
    }
    
    IEnumerator compads()
    {
        int i = 0;
        // Thirty zero-length waits, each yielding before the next pass of the loop.
        while (i < 30)
        {
            yield return new WaitForSeconds(0.0f);
            ++i;
        }
        if (!adscall)
        {
           AdsManager.Instance.ShowUnityAdd();
              AdsManager.Instance.ShowBannerAtTop();
        }
        adscall = true;
        yield break;
    }
}
