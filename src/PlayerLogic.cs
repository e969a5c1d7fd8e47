/*
 * Runs one play session: fuel, passengers, points, power-up timers, the time multiplier, the
 * four-tile background map and the loss sequence. Most state is public static, so callers change
 * it through gainFuel, gainPoints and loseHealth, and Movement reads timeMultiplier each frame.
 * Start resets it for each run. When fuel drops below 0 or lostGame is set, Update triggers the
 * lose animation, zeroes timeMultiplier and stops updating. Lose writes the scores, experience and
 * coins to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerLogic : MonoBehaviour
{
    public static int amountOfSpawnedObjects = 0;

    public static float doublePointsTimer, slowedTimeTimer, invincibleTimer;
    public TMP_Text pointsText, passangerText, fuelText, fragText;
    public Image slowedTimeBorderLine, doublePointsBorderLine, invincibleBorderLine;
    public GameObject compass, frag, barrage;
    public GameObject overloadSign;
    public Animator boatAnimator;

    public GameObject map1, map2, map3, map4;
    Vector2 position1, position2, position3, position4;
    public static Vector2 playerPosition;
    Vector2 normalizedPosition;

    public static int coinsFound, coinsCollected, passangers, fragCounter, experience;
    /// <summary>
    /// Statics keep their values across scene reloads; Start resets each of these flags before
    /// play.
    /// </summary>
    public static bool paused, friendly, lostGame, isReset, resetNeeded;
    public static float points, fuel, pointsMultiplier, fuelMultiplier, timeMultiplier;
    bool lost, lostHelper;
    float factorA, factorB, factorC;
    private static float previousTimemultiplier;

    public Color crimsonRed;
    public bool isPaused;

    // Start is called before the first frame update
    void Start()
    {
        paused = false;
        friendly = false;
        isPaused = false;

        coinsFound = 0;
        amountOfSpawnedObjects = 0;
        pointsMultiplier = 1;

        coinsCollected = 0;
        lost = false;
        lostGame = false;
        fuel = 100;
        passangers = 0;
        points = 0;
        fragCounter = 0;
        paused = false;
        lostHelper = false;
        isReset = false;
        resetNeeded = false;
        // The power-up timers are static too, so none is carried over from the last run.
        doublePointsTimer = 0;
        slowedTimeTimer = 0;
        invincibleTimer = 0;

        if (PlayerPrefs.GetInt("Compass", 0) == 1 && PlayerPrefs.GetInt("FragCounter",0) == 1)
        {
            frag.SetActive(true);
        }

        // position1 to position4 are still (0, 0) here, so every tile starts at the origin until
        // the first UpdateMap.
        map1.transform.position = position1;
        map2.transform.position = position2;
        map3.transform.position = position3;
        map4.transform.position = position4;

        playerPosition = gameObject.transform.position;
    }


    // Update is called once per frame
    void Update()
    {
        // lostHelper is set in the frame the loss is handled. On every later frame Update returns
        // at once, freezing the HUD and timers.
        if (lostHelper == true) return;
        if (fuel < 0)
        {
            fuelText.SetText("GONE!");
            // Lose sets lost, so the branch below handles the loss in this same frame.
            Lose();
        }
        // Capacity holds 4 passengers a level; the threshold and the label read the same limit.
        if (passangers >= PlayerPrefs.GetInt("Capacity", 1) * 4)
        {
            passangers = 20;
            overloadSign.SetActive(true);
            passangerText.SetText("MAX!");
            passangerText.color = crimsonRed;
        }
        else
        {
            overloadSign.SetActive(false);
            passangerText.color = Color.black;
            passangerText.SetText("" + passangers + "/" + PlayerPrefs.GetInt("Capacity", 1) * 4);
        }




        // Runs once, because it sets lostHelper. Setting lostGame from elsewhere also ends the
        // run, but without calling Lose.
        if (lost == true || lostGame == true)
        {
            Debug.Log("2");
            boatAnimator.SetTrigger("lostGame");
            lostGame = true;
            timeMultiplier = 0;
            lostHelper = true;

        }
        else
        {
            if (isPaused == true || paused == true)
            {
                // Pausing zeroes timeMultiplier, which stops fuel burn, points and Movement. The
                // slowed-time border keeps its last state.
                timeMultiplier = 0;
            }
            else
            {
                // Power-up timers count down in real seconds, not scaled by timeMultiplier, and
                // stand still while paused.
                if (slowedTimeTimer > 0)
                {
                    slowedTimeTimer -= 1 * Time.deltaTime;
                    timeMultiplier = 0.5f;

                    slowedTimeBorderLine.gameObject.SetActive(true);

                }
                else
                {
                    timeMultiplier = 1f;
                    slowedTimeBorderLine.gameObject.SetActive(false);
                }
            }
            if (doublePointsTimer > 0)
            {
                // The zero check holds this countdown still while paused.
                if (timeMultiplier != 0)
                    doublePointsTimer -= 1 * Time.deltaTime;
                pointsMultiplier = 2;
                doublePointsBorderLine.gameObject.SetActive(true);
            }
            else
            {
                pointsMultiplier = 1;
                doublePointsBorderLine.gameObject.SetActive(false);
            }



            if (invincibleTimer > 0)
            {
                if (timeMultiplier != 0)
                    invincibleTimer -= 1 * Time.deltaTime;
                invincibleBorderLine.gameObject.SetActive(true);
                barrage.SetActive(true);
            }
            else
            {
                invincibleBorderLine.gameObject.SetActive(false);
                barrage.SetActive(false);
            }


            // Fuel burns at 0.5 + 0.1·|engineState| per second times timeMultiplier. For example,
            // engineState 4 burns 0.9 a second, or 0.45 under slowed time.
            fuel = fuel - (0.5f + 0.1f * Mathf.Abs(Movement.engineState)) * Time.deltaTime * timeMultiplier;
            playerPosition = gameObject.transform.position;

            UpdateMap();

            if (timeMultiplier != 0)
            {
                // Points per second are pointsMultiplier·(1 + 3·wheel²), which slowed time does
                // not scale. Full lock under double points gives 8 a second.
                points += pointsMultiplier * (1 * Time.deltaTime + 3 * Time.deltaTime * SteeringWheel.GetNormalizedValue() * SteeringWheel.GetNormalizedValue());
            }
            pointsText.SetText("" + (int)points);

            fuelText.SetText("" + (int)fuel);
            fragText.SetText("" + fragCounter);

            if (fuel < 5)
            {
                fuelText.color = crimsonRed;
            }
            else
            {
                fuelText.color = Color.black;
            }
        }
    }

    void mapInit()
    {


    }

    void UpdateMap()
    {
        // Each tile index is Ceil((coordinate + 200) / 400). For example, the player at (250, 0)
        // gives indices 2 and 1, so the tiles sit at (400, 0), (800, 0), (800, 400) and (400,
        // 400).
        position1 = new Vector2(-400f + 400 * Mathf.Ceil((playerPosition.x + 200) / 400), -400f + 400 * Mathf.Ceil((playerPosition.y + 200) / 400));
        position2 = new Vector2(400 * Mathf.Ceil((playerPosition.x + 200) / 400), -400f + 400 * Mathf.Ceil((playerPosition.y + 200) / 400));
        position3 = new Vector2(400 * Mathf.Ceil((playerPosition.x + 200) / 400), 400f * Mathf.Ceil((playerPosition.y + 200) / 400));
        position4 = new Vector2(-400f + 400 * Mathf.Ceil((playerPosition.x + 200) / 400), 400 * Mathf.Ceil((playerPosition.y + 200) / 400));

        map1.transform.position = position1;
        map2.transform.position = position2;
        map3.transform.position = position3;
        map4.transform.position = position4;

    }

    /// <summary>
    /// Update calls this on the frame fuel runs out. The high score is written only if beaten, then
    /// the last score, experience and coins are written, each as a truncated int.
    /// </summary>
    public void Lose()
    {
        Debug.Log("1");
        lost = true;

        if (points > PlayerPrefs.GetInt("hiscore", 0))
        {
            PlayerPrefs.SetInt("hiscore", (int)points);
        }
        PlayerPrefs.SetInt("lastScore", (int)points);

        expUp(calculateExperience(points));
        // coinsCollected is replaced by the run's total, collected coins plus the score bonus,
        // before that total is added to "coinsTotal".
        coinsCollected = calculateCoins(coinsCollected);
        coinUp(coinsCollected);
    }

    /// <summary>
    /// Also stores the result in the static experience; e.g. 100 points give 10 + (int)4.6 = 14.
    /// </summary>
    public int calculateExperience(float pointsGained){
        // Natural log of points; scores below 1 count as 1, so they give 10.
        experience = 10 + (int)Mathf.Log(Mathf.Max(pointsGained, 1));
        return 10 + (int)Mathf.Log(Mathf.Max(pointsGained, 1));
    }
    /// <summary>
    /// The bonus comes from the static points, not from an argument; earned is the count of coins
    /// already collected.
    /// </summary>
    public int calculateCoins(int earned){
        // Adds half the square root of points plus twice its natural log; e.g. 100 points add
        // 5+9=14. Scores below 1 count as 1, so they add nothing.
        return earned + (int)(0.5f * Mathf.Sqrt(Mathf.Max(points, 1)) + 2*Mathf.Log(Mathf.Max(points, 1)));
    }

    /// <summary>
    /// Adds gain to the stored "experience", truncated to an int.
    /// </summary>
    public static void expUp(float gain){
        int amount = PlayerPrefs.GetInt("experience", 0);
        PlayerPrefs.SetInt("experience", (int)(amount + gain));
    }
    public static void coinUp(int gain){

        int amount = PlayerPrefs.GetInt("coinsTotal", 0);
        PlayerPrefs.SetInt("coinsTotal", amount + gain);
    }

    public static void getLevel(){
        
    }




    /// <summary>
    /// Only raises the passenger count, which Update compares with the capacity limit each frame.
    /// </summary>
    public static void loseHealth()
    {
            passangers++;
    }

    public static Vector2 getPlayerPosition(){
        return playerPosition;
    }

    public static void gainFuel(int fuelGained){
        fuel = fuel + fuelGained;
    }
    /// <summary>
    /// Pickup points are scaled by pointsMultiplier, so they double while the double-points timer
    /// runs.
    /// </summary>
    public static void gainPoints(int pointsGained){
        points = points + pointsGained * pointsMultiplier;
    }

    /// <summary>
    /// Sets only the instance flag; the next Update then zeroes timeMultiplier.
    /// </summary>
    public void pauseGame(){
        isPaused = true;
    }

    public void unpauseGame(){
        isPaused = false;
    }

}   
