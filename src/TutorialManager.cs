/*
 * Runs a scripted tutorial as one coroutine that writes lines to the attached TMP_Text, fires the
 * Animator's open trigger and reveals the wheel, lunete and engine objects one at a time. After
 * each reveal it waits until the matching static flag is cleared through onee, twoo or threee.
 * Meanwhile Update pins several PlayerLogic statics every frame, and the sequence ends by pausing
 * and showing orientation.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public static int stage=0;
    private Animator animator;

    private TMP_Text text;
    public GameObject wheel;
    public GameObject lunete;
    public GameObject engine;
    public GameObject orientation;
    /// <summary>
    /// Shared static gates: while one is true, the coroutine keeps waiting at that step.
    /// </summary>
    public static bool one;
    public static bool two;
    public static bool three;
    public static bool four;
    public static bool five;

    void Start()
    {
        // Static fields outlive scene reloads, so these are set true here; otherwise a replay
        // would skip the waits.
        one = true;
        two = true;
        three = true;
        animator = gameObject.GetComponent<Animator>();
        text = gameObject.GetComponent<TMP_Text>();
        StartCoroutine(tutorial());
    }

    void Update()
    {
        // Runs every frame, so any gameplay change to these values is overwritten at once; for
        // example, points stay 0 and fuel stays 100 during the tutorial.
        PlayerLogic.friendly = true;
        PlayerLogic.points = 0;
        PlayerLogic.passangers = 0;
        PlayerLogic.fuel = 100;
       
    }

    public void onee()
    {
        one = false;
    }

    public void twoo()
    {
        two = false;
    }

    public void threee()
    {
        three = false;
    }

    IEnumerator tutorial()
    {
        yield return new WaitForSeconds(3f);
        text.text = "Ahoy mate!";
        animator.SetTrigger("open");
        yield return new WaitForSeconds(3f);
        text.text = "Welcome onboard your new shiny boat.";
        yield return new WaitForSeconds(3f);
        text.text = "Here, use this wheel to steer ya vessel.";
        wheel.SetActive(true);
        // Polls once per frame, and the loop ends only when onee sets one to false.
        while (one)
        {
            yield return null;
        }

        text.text = "Good!";
        yield return new WaitForSeconds(3f);
        text.text = "Now chech what is at some further distance.";
        lunete.SetActive(true);
        while (two)
        {
            yield return null;
        }

        text.text = "Yarr doin' well mate!";
        yield return new WaitForSeconds(3f);
        text.text = "You can also mess with the engine.";
        engine.SetActive(true);

        while (three)
        {
            yield return null;
        }

        text.text = "Yarr doin' well mate!";
        yield return new WaitForSeconds(3f);
        text.text = "Your mission is quite simple.";
        yield return new WaitForSeconds(3f);
        text.text = "Don't let them swimmers onto ya boat.";
        yield return new WaitForSeconds(3f);
        text.text = "You earn points if you go over them.";
        yield return new WaitForSeconds(3f);
        text.text = "You lose seats if they reach your side.";
        yield return new WaitForSeconds(3f);
        text.text = "And points mean money, hehe!";
        yield return new WaitForSeconds(3f);
        text.text = "The rest is all yours to try out.";
        yield return new WaitForSeconds(3f);
        text.text = "Use them power ups for example.";
        yield return new WaitForSeconds(3f);
        text.text = "Remember to check up the haven.";
        yield return new WaitForSeconds(3f);
        text.text = "There is some good stuff for you to buy.";
        yield return new WaitForSeconds(3f);
        text.text = "That's all for now mate.";
        yield return new WaitForSeconds(3f);
        text.text = "I wish you well in plays to come!";
        // In the final step, nothing here resets the pause or restarts the coroutine.
        PlayerLogic.paused = true;
        orientation.SetActive(true);
    }
}
