/*
 * Runs the end-of-run score screen: Start reads the saved last score and maps it onto a rank
 * through ascending thresholds (450 is not under 100 or 300 but is under 500, giving "Only
 * survivor"). It then starts CoinFiller to count the earned coins up on screen. The exit and retry
 * buttons appear when that count ends, or at once for a zero or negative score. After another
 * script calls the static DoubleThemUP, Update starts CoinFillerD once, which adds the collected
 * coins to the saved total again and counts the display up to double.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ScoreSceneManager : MonoBehaviour
{
    public GameObject trophy;
    public GameObject exitButton;
    public GameObject retryButton;
    public TMP_Text scoreSceneText;
    public TMP_Text coinsEarned;
    public static bool doubl;

    private string rank;
    public static bool isDb = true;
    // Start is called before the first frame update
    void Start()
    {
        // These statics keep their values across scene loads, so each visit resets them to allow
        // one doubling.
        doubl = false;
        isDb = true;
        //now we parce the score and make a rank
       if (PlayerPrefs.GetInt("lastScore", 0) < 100) rank = "Land rat";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 300) rank = "Lost paddle";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 500) rank = "Only survivor";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 1000) rank = "Seafarer";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 2000) rank = "Experienced with beard";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 4000) rank = "Bosun";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 6000) rank = "Wooden leg";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 8000) rank = "Her Majesty Corsair";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 10000) rank = "Sea wolf";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 15000) rank = "Sea pilgrim";
       else if (PlayerPrefs.GetInt("lastScore", 0) < 25000) rank = "The last of Captains";
       else rank = "Forgotten admiral";

       // A score equal to the stored best is shown as a new high score.
       if (PlayerPrefs.GetInt("lastScore", 0) == PlayerPrefs.GetInt("hiscore", 0))
       {
           scoreSceneText.SetText("Your score: " + PlayerPrefs.GetInt("lastScore", 0) + " New HiScore\n" + "Your rank: " + rank);
       }
       else
       {
           scoreSceneText.SetText("Your score: " + PlayerPrefs.GetInt("lastScore", 0) + "\n" + "Your rank: " + rank);
           // The trophy animation plays only on a new high score.
           trophy.GetComponent<Animator>().enabled = false;
       }
       
        // Started before the score checks so that they can cancel it.
        StartCoroutine("CoinFiller");

        if (PlayerPrefs.GetInt("lastScore", 0) < 0)
        {
            coinsEarned.text = "Negative score? No coins!";
            // Stops the count-up before its first wait ends, so the exit and retry buttons are
            // turned on here instead of by CoinFiller.
            StopAllCoroutines();
            exitButton.SetActive(true);
            retryButton.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("lastScore", 0) == 0)
        {
            coinsEarned.text = "Zero score = zero coins!";
            StopAllCoroutines();
            exitButton.SetActive(true);
            retryButton.SetActive(true);
        }

    }

    void Update()
    {
        if (doubl && isDb)
        {
            StartCoroutine(CoinFillerD());
            // Cleared so CoinFillerD starts only once while doubl stays true.
            isDb = false;
        }
        
    }

    IEnumerator CoinFiller()
    {
        int coinsCurrent = 0;
        int coinsIntended = PlayerLogic.coinsCollected;

        // Counting starts after 2 seconds and then adds one coin every 0.02 seconds, so 50 coins
        // take about one more second.
        yield return new WaitForSeconds(2);
        while (coinsIntended > coinsCurrent)
        {
                coinsCurrent = coinsCurrent + 1;
                coinsEarned.text = "Coins earned: " + coinsCurrent;
            yield return new WaitForSeconds(0.02f);
        }

        exitButton.SetActive(true);
        retryButton.SetActive(true);

    }
    IEnumerator CoinFillerD()
    {
        int coinsCurrent = PlayerLogic.coinsCollected;
        int coinsIntended = 2*PlayerLogic.coinsCollected;
        int i = PlayerPrefs.GetInt("coinsTotal", 0);
        // The extra coins are saved at once, before the display counts: a total of 300 with 40
        // collected becomes 340 while the text counts from 40 to 80.
        PlayerPrefs.SetInt("coinsTotal", i+PlayerLogic.coinsCollected);
        yield return new WaitForSeconds(2);
        while (coinsIntended > coinsCurrent)
        {
            coinsCurrent = coinsCurrent + 1;
            coinsEarned.text = "Coins earned: " + coinsCurrent;
            yield return new WaitForSeconds(0.02f);
        }
       

    }

    /// <summary>
    /// Only sets the flag; Update starts the doubling on a later frame.
    /// </summary>
    public static void DoubleThemUP()
    {
        doubl = true;
    }
}
