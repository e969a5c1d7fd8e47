/*
 * Destroys its GameObject `time` seconds after Start, and silences the attached AudioSource when
 * the saved isSoundOn setting is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        
        StartCoroutine(autoDestroy());
        // isSoundOn defaults to 1 when never saved, so sound stays on.
        if(PlayerPrefs.GetInt("isSoundOn", 1) == 0)
        {
            gameObject.GetComponent<AudioSource>().volume = 0;
        }
    }

    IEnumerator autoDestroy()
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }
}
