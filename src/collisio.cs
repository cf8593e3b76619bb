/*
 * Ends the level when a "Player"-tagged object touches this one, by trigger or by collision. It
 * freezes time, shows the completion dialog and starts a coroutine that shows ads after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class collisio : MonoBehaviour
{

    public GameObject LevelcompDialog;
    bool adscall;

    // Use this for initialization
    void Start()
    {
        adscall = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        Debug.LogError("Into");
        if (other.gameObject.tag == "Player")
        {

            Invoke("LevelComplete", 0f);

        }

    }

    void OnCollisionEnter(Collision other)
    {
        Debug.LogError("IntoCollision");
        if (other.gameObject.tag == "Player")
        {
            Invoke("LevelComplete", 0f);
        }

    }

    void LevelComplete()
    {
       Time.timeScale = 0;


        LevelcompDialog.SetActive(true);
        StartCoroutine("adscalling");
    }

    /// <summary>
    /// Yields thirty times before showing the ads; the adscall flag then stops any later run of
    /// this coroutine from showing them again.
    /// </summary>
    IEnumerator adscalling()
    {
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
}
