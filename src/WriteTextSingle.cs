/*
 * Types stringsarray[0] into one text field, adding a character every speed seconds. stringindex
 * never changes, so later strings are never shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WriteTextSingle : MonoBehaviour 
{
    public Text TextArea1;
    public string[] stringsarray;

    int stringindex;
    int characterindex;
    public float speed = 0.1f;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(Displaytimer());
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    IEnumerator Displaytimer()
    {

        while (true)
        {
            yield return new WaitForSeconds(speed);
            
            // Substring(0, Length) is valid, so the test uses > and the full string appears. After
            // that the loop keeps waking every speed seconds without changing the text.
            if (characterindex > stringsarray[stringindex].Length)
            {
                continue;

            }
            TextArea1.text = stringsarray[stringindex].Substring(0, characterindex);
            characterindex++;
            
        }
    }
   

}
