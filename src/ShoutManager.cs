/*
 * Plays a random voice line with a matching animator trigger at random intervals while the game is
 * not lost. Update adds frame time to a timer, calls Shout once the timer passes a randomly drawn
 * limit, then draws a new limit.
 */
using UnityEngine;

public class ShoutManager : MonoBehaviour
{   
    public AudioSource shout;
    public AudioClip dmnYou, ehh, everyone, likeEvery, muahaha, oiMate, thisBoatIsCrazy, whoIsTheCaptain, youBetter, youKnow;
    float random, timeLeft, timer, shoutTimer, shoutRandom;
    public Animator animator;

    void Start()
    {
        // Replaces any Animator assigned in the inspector with the one on this object.
        animator = gameObject.GetComponent<Animator>();
        // Both arguments are ints, so this integer overload returns 5 to 9, and the first shout
        // comes sooner than the later ones at 15 to 19.
        random = Random.Range(5, 10);
    }

    // Update is called once per frame
    void Update()
    {
        timer += 1 * Time.deltaTime;
        // While lostGame is true the timer keeps growing, so a shout fires on the first frame
        // after it turns false.
        if(timer > random && !PlayerLogic.lostGame)
        {
            //Random timer
            timer = 0;
            random = Random.Range(15, 20);

            //Shout
            Shout();
            
        }

        
    }

    void Shout()
    {
        // Ten bands, each one unit wide, pair a trigger name with a clip; a draw of 6.4, for
        // example, passes > 6 and plays likeEvery with trigger 4.
        shoutRandom = Random.Range(0f, 10f);
        Debug.Log(shoutRandom);


        if (shoutRandom > 9)
        {
            animator.SetTrigger("1");
            shout.PlayOneShot(dmnYou);
        }
        else if (shoutRandom > 8)
        {
            animator.SetTrigger("2");
            shout.PlayOneShot(ehh);
        }
        else if (shoutRandom > 7)
        {
            animator.SetTrigger("3");
            shout.PlayOneShot(everyone);
        }
        else if (shoutRandom > 6)
        {
            animator.SetTrigger("4");
            shout.PlayOneShot(likeEvery);
        }
        else if (shoutRandom > 5)
        {
            animator.SetTrigger("5");
            shout.PlayOneShot(muahaha);
        }
        else if (shoutRandom > 4)
        {
            animator.SetTrigger("6");
            shout.PlayOneShot(oiMate);
        }
        else if (shoutRandom > 3)
        {
            animator.SetTrigger("7");
            shout.PlayOneShot(thisBoatIsCrazy);
        }
        else if (shoutRandom > 2)
        {
            animator.SetTrigger("8");
            shout.PlayOneShot(whoIsTheCaptain);
        }
        else if (shoutRandom > 1)
        {
            animator.SetTrigger("9");
            shout.PlayOneShot(youBetter);
        }
        else
        {
            animator.SetTrigger("10");
            shout.PlayOneShot(youKnow);
        }

    }
}
