/*
 * Types stringsarray elements 0, 1 and 2 into three text fields, adding one character to each
 * field every speed seconds. It needs at least three strings.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class WriteText : MonoBehaviour 
{
    public Text TextArea1,TextArea2,TextArea3;
    public string[] stringsarray;

    int stringindex, stringindex1=1, stringindex2=2;
    int characterindex,characterindex1,characterindex2;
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
            // Order matters. The third string is checked first, and each continue skips the fields
            // below it. Once string 2 is fully shown, the other two fields stop advancing. For
            // example, with a 3-character third string, TextArea1 never shows more than its first
            // three characters.
            if (characterindex2 > stringsarray[stringindex2].Length)
            {
                continue;

            }
            TextArea3.text = stringsarray[stringindex2].Substring(0, characterindex2);
            characterindex2++;
            if (characterindex > stringsarray[stringindex].Length)
            {
                continue;

            }
            TextArea1.text = stringsarray[stringindex].Substring(0, characterindex);
            characterindex++;
            if (characterindex1 > stringsarray[stringindex1].Length)
            {
                continue;
            }
            TextArea2.text = stringsarray[stringindex1].Substring(0, characterindex1);
            characterindex1++;
        }
    }
   

}
