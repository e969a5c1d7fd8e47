using UnityEngine;
using Xunit;

public class ChaserTests
{
    static EnemySpawner OpenCalmSea(params (string key, int value)[] saved)
    {
        Play.Open("GameScene", saved);
        PlayerLogic.friendly = false;
        PlayerLogic.invincibleTimer = PlayerLogic.slowedTimeTimer = PlayerLogic.doublePointsTimer = 0;
        return Play.Get<EnemySpawner>("Spawner");
    }

    /// <summary>
    /// Places a clone of the prefab just off the boat's left side, so only that side touches it.
    /// </summary>
    static GameObject Drop(GameObject prefab)
    {
        var clone = Object.Instantiate(prefab, GameObject.Find("LeftSide").transform.position + new Vector3(-0.7f, 0, 0), Quaternion.identity);
        Engine.Frame(0.02f);
        return clone;
    }

    [Fact]
    public void LevelTwoInvinciblePickupGivesSixSeconds()
    {
        var spawner = OpenCalmSea(("Capacity", 1), ("Invincible", 2));
        PlayerLogic.friendly = true;
        Drop(spawner.invincible);
        Assert.InRange(PlayerLogic.invincibleTimer, 5.9f, 6f);
    }

    [Fact]
    public void SpawnerAtTheCapSpawnsAgainOnceASlotIsFreed()
    {
        PlayerLogic.amountOfSpawnedObjects = 300;
        var spawner = OpenCalmSea(("Capacity", 1));
        Assert.InRange(PlayerLogic.amountOfSpawnedObjects, 1, 10);

        PlayerLogic.amountOfSpawnedObjects = 300;
        spawner.spawn(5);
        Assert.Null(GameObject.FindGameObjectWithTag("Reset"));
        PlayerLogic.amountOfSpawnedObjects--;
        spawner.spawn(5);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Reset"));
        Assert.Equal(300, PlayerLogic.amountOfSpawnedObjects);
    }
}
