/*
 * Drives each spawned object according to its GameObject tag, which Start copies into type. Three
 * enemy tags chase the player, or in the alternative scene turn toward it and back away, while the
 * pickup tags stay put. Each frame Update either wipes the object on a lost game or runs
 * behaviourPattern, which also removes objects that drift too far from the player.
 * OnTriggerEnter2D applies each tag's reward or penalty to the static PlayerLogic state and
 * destroys the object. Removal goes through Die, which decrements the shared
 * PlayerLogic.amountOfSpawnedObjects counter that the spawner raises on each spawn.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyMovement : MonoBehaviour
{
    public Animator animator;
    public GameObject sharkedoTorpedo;
    public GameObject drownEffect;
    public GameObject climbEffect;
    public GameObject destroyEffect;
    public GameObject pickupEffect;

    /// <summary>
    /// Units per second for the chasing tags, set once by enemyInit; it stays 0 for every other
    /// tag.
    /// </summary>
    private float speed;
    /// <summary>
    /// Scales both turn rate and move rate by distance, from 0.1 near the player up to 1.0 far
    /// away.
    /// </summary>
    private float speedMultiplier;
    private float distance;
    private float angle;
    /// <summary>
    /// Player position cached by behaviourPattern; it holds Vector2.zero until the first refresh.
    /// </summary>
    private Vector2 target;
    private Vector2 direction;
    private Quaternion rotation;
    bool isInvincible;
    /// <summary>
    /// Copy of the GameObject tag taken in Start; every switch in this class keys on it, so tags
    /// must match the case labels exactly.
    /// </summary>
    private string type;
    /// <summary>
    /// Active scene name; only "GameScene" and "GameSceneAlternative" give the chasers any motion.
    /// </summary>
    private string game;

    private void Start()
    {
        game = SceneManager.GetActiveScene().name;
        isInvincible = false;
        type = gameObject.tag;
        // Must run after type is set, because enemyInit picks the speed range by tag.
        enemyInit();
    }

    private void Update()
    {
        // On a lost game every object spawns its drown effect and dies. Destroy takes effect at
        // the end of the frame, so Update returns here rather than reach a second Die below.
        if (PlayerLogic.lostGame)
        {
            Instantiate(drownEffect, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
            Die();
            return;
        }
           
        behaviourPattern();

        // Mirrors the shared invincibility timer each frame: any positive remaining time counts as
        // invincible.
        if (PlayerLogic.invincibleTimer > 0.0f)
        {
            isInvincible = true;
        }
        else
        {
            isInvincible = false;
        }
    }

    /// <summary>
    /// Per-frame logic chosen by tag. The three enemy cases share identical steering and differ
    /// only through speed, while the pickup cases only check how far away the player is.
    /// </summary>
    void behaviourPattern()
    {
        switch (type)
        {
            case "Swimmer":
                // distance is taken before target is refreshed below, so it is measured against
                // the target cached on the previous frame.
                distance = Vector2.Distance(gameObject.transform.position, target);
                // Linear ramp over distances 5 to 25: at 5 the multiplier is 0.1, at 15 it is 0.1
                // + 0.9 × 0.5 = 0.55, and at 25 it reaches 1.0.
                speedMultiplier = 0.1f + 0.9f * ((distance - 5f) / 20f);
                // The clamp handles distances outside the ramp: below 5 the formula drops under
                // 0.1, and beyond 25 it exceeds 1.
                speedMultiplier = Mathf.Clamp(speedMultiplier, 0.1f, 1.0f);
                target = PlayerLogic.getPlayerPosition();
                direction = target - (Vector2)gameObject.transform.position;
                // Atan2 gives the heading to the player in degrees; rotating about Z by that angle
                // turns the sprite's local +X axis toward the player.
                angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                if (game == "GameScene")
                {
                    // The Slerp factor grows with speedMultiplier, frame time and
                    // PlayerLogic.timeMultiplier, so a smaller time multiplier slows turning and
                    // movement alike.
                    gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, speedMultiplier * 5f * Time.deltaTime * PlayerLogic.timeMultiplier);
                    // MoveTowards never overshoots target. Each frame's step is speed × multiplier
                    // × deltaTime × timeMultiplier; for example speed 2, multiplier 0.55, a 0.02 s
                    // frame and time multiplier 1 give 0.022 units.
                    gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target, speedMultiplier * speed * Time.deltaTime * PlayerLogic.timeMultiplier);
                }
                else if(game == "GameSceneAlternative")
                {
                    gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, speedMultiplier * 5f * Time.deltaTime * PlayerLogic.timeMultiplier);
                    // In this scene the object mainly turns. It moves only when within 5 units,
                    // and the negated step makes MoveTowards push it away from the player instead
                    // of toward it.
                    if(Vector2.Distance(target, gameObject.transform.position) < 5.0f)
                        gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target, -speedMultiplier * speed * Time.deltaTime * PlayerLogic.timeMultiplier);
                }
                // Chasers farther than 50 units are discarded through Die, which also frees a slot
                // under the spawner's cap.
                if (Vector2.Distance(target, gameObject.transform.position) > 50.0f)
                {
                    Die();
                }
                break;
            // Same steering as Swimmer; only the speed range from enemyInit differs.
            case "Surfer":
                distance = Vector2.Distance(gameObject.transform.position, target);
                speedMultiplier = 0.1f + 0.9f * ((distance - 5f) / 20f);
                speedMultiplier = Mathf.Clamp(speedMultiplier, 0.1f, 1.0f);
                target = PlayerLogic.getPlayerPosition();
                direction = target - (Vector2)gameObject.transform.position;
                angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                if (game == "GameScene")
                {
                    gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, speedMultiplier * 5f * Time.deltaTime * PlayerLogic.timeMultiplier);
                    gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target, speedMultiplier * speed * Time.deltaTime * PlayerLogic.timeMultiplier);
                }
                else if (game == "GameSceneAlternative")
                {
                    gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, speedMultiplier * 5f * Time.deltaTime * PlayerLogic.timeMultiplier);
                    if (Vector2.Distance(target, gameObject.transform.position) < 5.0f)
                        gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target, -speedMultiplier * speed * Time.deltaTime * PlayerLogic.timeMultiplier);
                }
                if (Vector2.Distance(target, gameObject.transform.position) > 50.0f)
                {
                    Die();
                }
                break;
            // Same steering again; Windsurfer gets the 3 to 4 speed range.
            case "Windsurfer":
                distance = Vector2.Distance(gameObject.transform.position, target);
                speedMultiplier = 0.1f + 0.9f * ((distance - 5f) / 20f);
                speedMultiplier = Mathf.Clamp(speedMultiplier, 0.1f, 1.0f);
                target = PlayerLogic.getPlayerPosition();
                direction = target - (Vector2)gameObject.transform.position;
                angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                if (game == "GameScene")
                {
                    gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, speedMultiplier * 5f * Time.deltaTime * PlayerLogic.timeMultiplier);
                    gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target, speedMultiplier * speed * Time.deltaTime * PlayerLogic.timeMultiplier);
                }
                else if (game == "GameSceneAlternative")
                {
                    gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, speedMultiplier * 5f * Time.deltaTime * PlayerLogic.timeMultiplier);
                    if (Vector2.Distance(target, gameObject.transform.position) < 5.0f)
                        gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target, -speedMultiplier * speed * Time.deltaTime * PlayerLogic.timeMultiplier);
                }
                if (Vector2.Distance(target, gameObject.transform.position) > 50.0f)
                {
                    Die();
                }
                break;
            // Pickups never move. They are only removed once more than 150 units from the player.
            case "Sandtimer":
                target = PlayerLogic.getPlayerPosition();
                distance = Vector2.Distance(gameObject.transform.position, target);
                if (Vector2.Distance(target, gameObject.transform.position) > 150.0f)
                {
                    Die();
                }
                break;
            case "Doublepoints":
                target = PlayerLogic.getPlayerPosition();
                distance = Vector2.Distance(gameObject.transform.position, target);
                if (Vector2.Distance(target, gameObject.transform.position) > 150.0f)
                {
                    Die();
                }
                break;
            case "Invincible":
                target = PlayerLogic.getPlayerPosition();
                distance = Vector2.Distance(gameObject.transform.position, target);
                if (Vector2.Distance(target, gameObject.transform.position) > 150.0f)
                {
                    Die();
                }
                break;
            case "Coincollectible":
                target = PlayerLogic.getPlayerPosition();
                distance = Vector2.Distance(gameObject.transform.position, target);
                if (Vector2.Distance(target, gameObject.transform.position) > 150.0f)
                {
                    Die();
                }
                break;
            case "Fuelcollectible":
                target = PlayerLogic.getPlayerPosition();
                distance = Vector2.Distance(gameObject.transform.position, target);
                if (Vector2.Distance(target, gameObject.transform.position) > 150.0f)
                {
                    Die();
                }
                break;
            // Reset pickups get a wider 250-unit radius than the other pickups before they are
            // removed.
            case "Reset":
                target = PlayerLogic.getPlayerPosition();
                distance = Vector2.Distance(gameObject.transform.position, target);
                if (Vector2.Distance(target, gameObject.transform.position) > 250.0f)
                {
                    Die();
                }
                break;
            // Sharkedo uses the ordinary 150-unit pickup radius; its torpedo sequence is started
            // from OnTriggerEnter2D.
            case "Sharkedo":
                target = PlayerLogic.getPlayerPosition();
                distance = Vector2.Distance(gameObject.transform.position, target);
                if (Vector2.Distance(target, gameObject.transform.position) > 150.0f)
                {
                    Die();
                }
                break;
        }
    }

    /// <summary>
    /// Picks a random speed once per object, with both float endpoints inclusive. Tags outside
    /// these three keep speed at 0, which only the chasing cases would read.
    /// </summary>
    void enemyInit()
    {
        switch (type)
        {
            case "Swimmer":
                speed = UnityEngine.Random.Range(1.0f, 2.0f);
                break;
            case "Surfer":
                speed = UnityEngine.Random.Range(2.0f, 4.0f);
                break;
            case "Windsurfer":
                speed = UnityEngine.Random.Range(3.0f, 4.0f);
                break;
            default:
                break;
        }
    }

    System.Collections.IEnumerator despawn()
    {      
        Die();
        yield return new WaitForSeconds(5.0f);      
    }

    /// <summary>
    /// Central removal path. The decrement pairs with the increment in the spawner's spawn method;
    /// without it the 300-object cap fills up. Destroy is deferred to the end of the frame, so code
    /// after a Die call in the same method still runs.
    /// </summary>
    private void Die()
    {
        PlayerLogic.amountOfSpawnedObjects--;
        Destroy(gameObject);
    }

    /// <summary>
    /// Resolves a trigger contact by this object's tag and the other collider's tag. Contacts with
    /// any tag not listed do nothing and leave the object alive.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        switch (type)
        {
            case "Swimmer":
                switch (other.tag)
                {
                    case "Lethal":
                        // Kills by a Lethal or LethalSharkedo collider pay 15 scaled by
                        // pointsMultiplier and add one to the frag count.
                        PlayerLogic.points += 15.0f * PlayerLogic.pointsMultiplier;
                        PlayerLogic.fragCounter += 1;
                        Die();
                        // The effect is spawned at the other collider's position, not this
                        // object's. Instantiate still works here because Die's Destroy has not yet
                        // taken effect.
                        Instantiate(drownEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "LethalSharkedo":
                        PlayerLogic.points += 15.0f * PlayerLogic.pointsMultiplier;
                        PlayerLogic.fragCounter += 1;
                        Die();
                        Instantiate(drownEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        // Hitting the player deducts a flat 15, not scaled by pointsMultiplier,
                        // and costs health.
                        PlayerLogic.points -= 15.0f;
                        PlayerLogic.loseHealth();
                        Die();
                        // Swimmers use climbEffect when they reach the player; the other two
                        // chasers use destroyEffect.
                        Instantiate(climbEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Surfer":
                switch (other.tag)
                {
                    case "Lethal":
                        // Surfer values double the Swimmer's: 30 per kill or per player hit.
                        PlayerLogic.points += 30.0f * PlayerLogic.pointsMultiplier;
                        PlayerLogic.fragCounter += 1;
                        Die();
                        Instantiate(drownEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "LethalSharkedo":
                        PlayerLogic.points += 30.0f * PlayerLogic.pointsMultiplier;
                        PlayerLogic.fragCounter += 1;
                        Die();
                        Instantiate(drownEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.points -= 30.0f;
                        PlayerLogic.loseHealth();
                        Die();
                        Instantiate(destroyEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Windsurfer":
                switch (other.tag)
                {
                    case "Lethal":
                        // Windsurfer is the highest-value chaser at 50 points.
                        PlayerLogic.points += 50.0f * PlayerLogic.pointsMultiplier;
                        PlayerLogic.fragCounter += 1;
                        Die();
                        Instantiate(drownEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "LethalSharkedo":
                        PlayerLogic.points += 50.0f * PlayerLogic.pointsMultiplier;
                        PlayerLogic.fragCounter += 1;
                        Die();
                        Instantiate(drownEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.points -= 50.0f;
                        PlayerLogic.loseHealth();
                        Die();
                        Instantiate(destroyEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            // Pickups react the same way whether touched by the player or by a Lethal collider.
            case "Sandtimer":
                switch (other.tag)
                {
                    case "Lethal":
                        // Adds 2 plus 2 per stored SlowedTime level: level 0 gives 2, level 3
                        // gives 8.
                        PlayerLogic.slowedTimeTimer += PlayerPrefs.GetInt("SlowedTime", 0) * 2 + 2;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.slowedTimeTimer += PlayerPrefs.GetInt("SlowedTime", 0) * 2 + 2;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Doublepoints":
                switch (other.tag)
                {
                    case "Lethal":
                        // Adds 5 plus 5 per DoublePoints level: level 0 gives 5, level 2 gives 15.
                        PlayerLogic.doublePointsTimer += PlayerPrefs.GetInt("DoublePoints", 0) * 5 + 5;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.doublePointsTimer += PlayerPrefs.GetInt("DoublePoints", 0) * 5 + 5;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Invincible":
                switch (other.tag)
                {
                    case "Lethal":
                        // The stored level is multiplied by 3, so 0 adds nothing and 2 adds 6.
                        PlayerLogic.invincibleTimer += PlayerPrefs.GetInt("Invincible", 0) * 3.0f;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.invincibleTimer += PlayerPrefs.GetInt("Invincible", 0) * 3.0f;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Coincollectible":
                switch (other.tag)
                {
                    case "Lethal":
                        // Integer Random.Range excludes its upper bound, so each coin pickup adds
                        // 50 to 99.
                        PlayerLogic.coinsCollected += UnityEngine.Random.Range(50, 100);
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.coinsCollected += UnityEngine.Random.Range(50, 100);
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Fuelcollectible":
                switch (other.tag)
                {
                    case "Lethal":
                        // Adds 3 fuel per DeepTank level, so at level 0 the pickup is consumed but
                        // adds no fuel.
                        PlayerLogic.fuel += PlayerPrefs.GetInt("DeepTank", 0) * 3;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.fuel += PlayerPrefs.GetInt("DeepTank", 0) * 3;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Sharkedo":
                switch (other.tag)
                {
                    case "Lethal":
                        // No Die here: the object stays until NukeThem finishes and removes it.
                        Armagedon();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        Armagedon();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
            case "Reset":
                switch (other.tag)
                {
                    case "Lethal":
                        // Clears the passenger count and the isReset flag on the shared player
                        // state.
                        PlayerLogic.passangers = 0;
                        PlayerLogic.isReset = false;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                    case "Player":
                        PlayerLogic.passangers = 0;
                        PlayerLogic.isReset = false;
                        Die();
                        Instantiate(pickupEffect, new Vector2(other.transform.position.x, other.transform.position.y), Quaternion.identity);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Runs NukeThem as a coroutine on this component, so destroying the object before it ends
    /// stops the remaining torpedoes.
    /// </summary>
    void Armagedon()
    {
        StartCoroutine(NukeThem());
    }

    /// <summary>
    /// After 0.2 s, spawns 10 sharkedoTorpedo objects, one every 0.02 s, then removes this pickup.
    /// That takes at least 0.2 + 10 × 0.02 = 0.4 s, since each wait resumes on a frame.
    /// </summary>
    System.Collections.IEnumerator NukeThem()
    {
        int current = 0;
        yield return new WaitForSeconds(0.2f);
        while (current < 10)
        {
            current++;
            // Reads PlayerLogic.playerPosition fresh on each iteration, so later torpedoes spawn
            // where the player is at that moment.
            Instantiate(sharkedoTorpedo, PlayerLogic.playerPosition, Quaternion.identity);
            yield return new WaitForSeconds(0.02f);
        }
        Die();
    }
}
