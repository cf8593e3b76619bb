/*
 * Shows an interstitial ad 5 s after Start and loads scene index 1 after 7 s.
 */
using UnityEngine;

public class loadmenu : MonoBehaviour
    {
    
	// Use this for initialization
	void Start ()
            {
            Invoke("callad", 5f);
            Invoke("dotheload", 7f);
	    }
	
	// Update is called once per frame
	void Update () {
	
        }


        void callad()
            {
                AdsManager.Instance.ShowInterstitial();
            }

        void dotheload()
            {
                // Both branches load scene 1; mainmenu.levelcompmenu is also set to true only when
                // the current scene is "Splash".
                if (Application.loadedLevelName.Equals("Splash"))
                    {
                    Application.LoadLevel(1);
                    mainmenu.levelcompmenu = true;
                    Debug.LogError("CallingCheck");
                    }
                else
                   {
                     Application.LoadLevel(1);
                     Debug.LogError("Else");
               }
            }
    }
