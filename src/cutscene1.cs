/*
 * Plays a timed cutscene by switching three objects in turn, then turns on the fade and loads
 * scene 4 asynchronously; the skip button loads scene 4 at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class cutscene1 : MonoBehaviour {

    public GameObject current;
    public GameObject changed;
    public GameObject drop;
    public GameObject fade;
    public GameObject skipb;

	// Use this for initialization
	void Start () 
    {
        // GetInt returns 0 when the key is absent, so the skip button also shows when "cutscene"
        // was never saved.
        if (PlayerPrefs.GetInt("cutscene") == 0)
        {
            skipb.SetActive(true);
        }
        else
        {

            skipb.SetActive(false);
        }
            changed.SetActive(false);
            drop.SetActive(false);
            current.SetActive(true);
            // The Invoke chain shows current for 5 s, changed for 15 s and drop for 7 s, so the
            // fade and load start 27 s after Start.
            Invoke("showinterior", 5f);
            AdsManager.Instance.HideBanner();
	}
	
	
	
	void Update () {
	
	}

    void showinterior()
    {
        changed.SetActive(true);
        current.SetActive(false);
        drop.SetActive(false);
        Invoke("showdrop", 15f);
    }

    void showdrop()
    {
        drop.SetActive(true);
        changed.SetActive(false);
        current.SetActive(false);
        Invoke("loadlevel", 7f);
    }

    void loadlevel()
        {
        fade.SetActive(true);
        Invoke("AsynLevel", 0f);
        }

    void AsynLevel()
        {
        Application.LoadLevelAsync(4);
        }

    public void skippressed()
    {

        Application.LoadLevel(4);
    }
}
