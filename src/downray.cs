/*
 * Handles the drop action: it turns on the player's iMove component, and 5 s later turns it off,
 * activates p1, and moves p2 to a fixed position before hiding it.
 */
using UnityEngine;
using UnityEngine.UI;

public class downray : MonoBehaviour {

    public GameObject playerfps;
    public GameObject mainplayer;
    
    public GameObject p1;
    public GameObject p2;
    public GameObject climbbutton;
    public GameObject dropablebtn;
    bool once;
    
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	}
    public void dodrop()
        {
        playerfps.GetComponent<iMove>().enabled = true;
        // This delay gives the player 5 s of movement before newmethoddrop swaps the objects.
        Invoke("newmethoddrop", 5f);

        }

    void newmethoddrop()
        {
        Debug.LogError("dropable");
        playerfps.GetComponent<iMove>().enabled = false;
       
        Debug.LogError("donedr");
        p1.SetActive(true);
        p2.transform.position = new Vector3(-874.51f, 31f, 167.35f);
        p2.SetActive(false);
        playerfps.GetComponent<iMove>().enabled = false;
        }
       
}
