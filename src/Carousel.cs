/*
 * Turns this object by 90 degrees per call, left or right, in small timed steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Carousel : MonoBehaviour
{
    /// <summary>
    /// Static and reset to 0 on each Start.
    /// </summary>
    public static int state = 0;
    private int direction;
    private float rotationZ;
    // Start is called before the first frame update
    void Start()
    {
        state = 0;
        direction = 0;
        rotationZ = 0;
    }




    public void GoRight()
    {
        StartCoroutine("goRight");
    }

    public void GoLeft()
    {
        StartCoroutine("goLeft");
    }

    IEnumerator goRight()
    {
        // 45 steps of 2 degrees make 90, each at least 0.01 seconds apart; overlapping calls add
        // their turns.
        for (int i = 0; i < 90; i = i + 2)
        {
            this.gameObject.transform.Rotate(0, 0, -2);
            yield return new WaitForSeconds(.01f);

        }
    }

    IEnumerator goLeft()
    {
        for (int i = 0; i < 90; i = i + 2)
        {
            this.gameObject.transform.Rotate(0, 0, 2);
            yield return new WaitForSeconds(.01f);

        }

    }
}
