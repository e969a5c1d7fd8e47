/*
 * Spawns a random object every spawnDelay seconds at a random point on a ring around the spawner,
 * as long as the game is not friendly or lost and fewer than 300 objects are live. rollEnemyType
 * turns one uniform roll into an object type through descending thresholds. Those thresholds shift
 * upward when the Invincible or Sharkedo preference is nonzero, giving those two types their own
 * bands near zero.
 */
using System;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject swimmer, surfer, windSurfer, sandTimer, doublePoints, invincible, sharkedo, reset, coinCollectible, fuelCollectible;

    private GameObject spawnedObject;
    private float spawnDelay, despawnDelay, random, randomPlace, randomType, randomColor, randomDifficulty, sharkedoCoef, invincibleCoef;
    private System.Collections.Generic.List<GameObject> activeObstacles;
    private Vector2 target, distanceToTarget;
    private float newDistance;
    private bool locked = true;
    public float distance = 50.0f;
    private bool setCor = true;

    private void Start()
    {
        // Each unlocked power-up claims a thin band at the bottom of the type roll: 0.4% for
        // invincible and 0.3% for sharkedo.
        if(PlayerPrefs.GetInt("Invincible",0) == 0)
            invincibleCoef = 0.0f;
        else
            invincibleCoef = 0.004f;
        if (PlayerPrefs.GetInt("Sharkedo", 0) == 0)
            sharkedoCoef = 0.0f;
        else
            sharkedoCoef = 0.003f;

        spawnDelay = 0.2f;
        despawnDelay = 10.0f;
        // Overrides the inspector value, so the ring radius is 20 after Start.
        distance = 20.0f;
        setCor = true;
        StartCoroutine("spawnObject");
    }

    private void Update()
    {
        target = PlayerLogic.playerPosition;
    }

    System.Collections.IEnumerator spawnObject()
    {
        while (setCor)
        {
            spawn(0);
            yield return new WaitForSeconds(spawnDelay);
        }
        yield break;
    }

    System.Collections.IEnumerator despawnObject()
    {
        yield return new WaitForSeconds(despawnDelay);

        while (!PlayerLogic.paused)
        {
            spawn(0);
            yield return new WaitForSeconds(spawnDelay);
        }
        yield break;
    }

    public void spawn(int instruction)
    {
        if (PlayerLogic.friendly)
                return;

        if (PlayerLogic.lostGame)
            return;
        
        if (PlayerLogic.amountOfSpawnedObjects >= 300)
            return;
        // Counted before instantiating; EnemyMovement.Die decrements it, which keeps the cap tied
        // to live objects.
        PlayerLogic.amountOfSpawnedObjects++;
        
        random = UnityEngine.Random.value;
        randomPlace = UnityEngine.Random.value;
        randomType = UnityEngine.Random.value;

        // The radius varies ±20% around distance: with 20, random 0 gives 16 and random 1 gives
        // 24.
        newDistance = distance + 0.4f * (random - 0.5f) * distance;       
        // (randomPlace − 0.5) × 6.28 spans roughly −π to π, so the offset can land at any angle
        // around the spawner.
        Vector2 offset = new Vector2(newDistance * Mathf.Sin((randomPlace - 0.5f) * 6.28f), newDistance * Mathf.Cos((randomPlace - 0.5f) * 6.28f));
        spawnedObject = Instantiate(rollEnemyType(randomType, instruction), offset + (Vector2)gameObject.transform.position, Quaternion.identity);
    }

    GameObject rollEnemyType(float random, int instruction)
    {
        GameObject type;
        // Instruction 5 forces a Reset unless one already exists, otherwise a Swimmer.
        if (instruction == 5)
        {
            if(GameObject.FindGameObjectWithTag("Reset") == null)
                type = reset;
            else
                type = swimmer;
            return type;
        }
        // With both coefficients 0 the bands are swimmer 80%, surfer 9%, windsurfer 6%, fuel 3%
        // and coin 0.8%, with sandtimer, reset and double points at 0.4% each. A coefficient c
        // raises every threshold by c and shrinks the swimmer band by c.
        if (random > 0.20 + sharkedoCoef + invincibleCoef)
            type = swimmer;
        else if (random > 0.11 + sharkedoCoef + invincibleCoef)
            type = surfer;
        else if (random > 0.05 + sharkedoCoef + invincibleCoef)
            type = windSurfer;
        else if (random > 0.02 + sharkedoCoef + invincibleCoef)
            type = fuelCollectible;
        else if (random > 0.012 + sharkedoCoef + invincibleCoef)
            type = coinCollectible;
        else if (random > 0.008 + sharkedoCoef + invincibleCoef)
            type = sandTimer;
        else if (random > 0.004 + sharkedoCoef + invincibleCoef)
            type = reset;
        else if (random > sharkedoCoef + invincibleCoef)
            type = doublePoints;
        else if (random > sharkedoCoef)
            type = invincible;
        else if (random > 0.0f)
            type = sharkedo;
        else
            type = swimmer;
        return type;
    }
}
