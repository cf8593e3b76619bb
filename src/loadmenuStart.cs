/*
 * Loads scene index 1 seven seconds after Start; callad is also scheduled, at 5 s, but its body is
 * empty.
 */
using UnityEngine;

public class loadmenuStart : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Invoke("callad", 5f);
        Invoke("dotheload", 7f);
    }

    // Update is called once per frame
    void Update()
    {

    }


    void callad()
    {
    }

    void dotheload()
    {
        // Leaving the "Splash" scene also sets mainmenu.levelcompmenu to true.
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
