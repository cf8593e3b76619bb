/*
 * Completes level one after all four snipers are gone: it freezes time, writes the unlocked level,
 * shows the completion panel and then shows ads. It also hides the GUI panel while the action
 * camera is active and brings the panel back later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class level1comp : MonoBehaviour {

    public GameObject sniper1;
    public GameObject sniper2;
    public GameObject sniper3;
    public GameObject sniper4;
    public GameObject gamecom;
    public GameObject guipanel;
    public GameObject actioncam;
    bool adscall;
    
    

	// Use this for initialization
	void Start ()
    {
        AdsManager.Instance.ShowBannerAtTop();
        adscall = false;	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Once this holds it stays true, so every later frame queues another levcom call 8 s
        // ahead.
        if (!sniper1 && !sniper2 && !sniper3 && !sniper4)
        {

            Invoke("levcom", 8f);
        }

        if (actioncam.activeInHierarchy)
        {
            guipanel.SetActive(false);
            // Queued again only once the pending call has run, so the panel returns 18.5 s after
            // the first hide.
            if (!IsInvoking("activategui"))
                Invoke("activategui", 18.5f);
        }

	}

    void levcom()
        {
        Time.timeScale = 0;
            // The unlock is written only when the key already exists; otherwise nothing is saved.
            if (PlayerPrefs.HasKey("UnlockedLevel"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", 2);
                PlayerPrefs.Save();
            }
        guipanel.SetActive(false);
        gamecom.SetActive(true);
        StartCoroutine("adscalling");
        }

    IEnumerator adscalling()
    {
        // The ads appear after thirty yields, and the adscall flag keeps any later run from
        // showing them again.
        for (var i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0f);
        }
        if (!adscall)
        {
            AdsManager.Instance.ShowUnityAdd();
            AdsManager.Instance.ShowBannerAtTop();
        }
        adscall = true;
    }

     void activategui()
        {
            guipanel.SetActive(true);
        }
}
