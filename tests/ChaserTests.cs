using System.Reflection;
using UnityEngine;
using Xunit;

public class ChaserTests
{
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
        var spawner = Play.OpenCalmSea(("Invincible", 2));
        Drop(spawner.invincible);
        Assert.InRange(PlayerLogic.invincibleTimer, 5.9f, 6f);
    }

    [Fact]
    public void SpawnerAtTheCapSpawnsAgainOnceASlotIsFreed()
    {
        PlayerLogic.amountOfSpawnedObjects = 300;
        var spawner = Play.OpenCalmSea();
        Assert.InRange(PlayerLogic.amountOfSpawnedObjects, 1, 10);
        PlayerLogic.friendly = false;

        PlayerLogic.amountOfSpawnedObjects = 300;
        spawner.spawn(5);
        Assert.Null(GameObject.FindGameObjectWithTag("Reset"));
        PlayerLogic.amountOfSpawnedObjects--;
        spawner.spawn(5);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Reset"));
        Assert.Equal(300, PlayerLogic.amountOfSpawnedObjects);
    }

    [Fact]
    public void SwimmerClosesInAndCostsPointsOnThePlayerSideOrScoresOnTheLethalSide()
    {
        var spawner = Play.OpenCalmSea();
        var boat = GameObject.Find("Boat").transform;
        var swimmer = Object.Instantiate(spawner.swimmer, boat.position + new Vector3(0, 20, 0), Quaternion.identity);
        Engine.Run(0.1f);
        float distance = Vector2.Distance(swimmer.transform.position, boat.position);
        Engine.Run(2);
        Assert.True(Vector2.Distance(swimmer.transform.position, boat.position) < distance - 1);

        PlayerLogic.points = 0;
        Drop(spawner.swimmer);
        Assert.InRange(PlayerLogic.points, -15f, -14.9f);
        Assert.Equal(1, PlayerLogic.passangers);

        Program.Run("press Wheel 100 0");
        Program.Run("drag Wheel 0 -100");
        PlayerLogic.doublePointsTimer = 5;
        Engine.Frame(0.02f);
        Assert.Equal("Lethal", GameObject.Find("LeftSide").tag);
        PlayerLogic.points = 0;
        Drop(spawner.swimmer);
        Assert.InRange(PlayerLogic.points, 30f, 30.1f);
        Assert.Equal(1, PlayerLogic.fragCounter);
        Assert.Equal(1, PlayerLogic.passangers);
    }

    [Fact]
    public void PickupsGiveTheirPowers()
    {
        var spawner = Play.OpenCalmSea(("DeepTank", 1), ("Invincible", 1));
        Drop(spawner.sandTimer);
        Assert.Equal(0.5f, PlayerLogic.timeMultiplier);
        Drop(spawner.doublePoints);
        Assert.Equal(2, PlayerLogic.pointsMultiplier);
        Drop(spawner.invincible);
        Engine.Frame(0.02f);
        Assert.Equal("Lethal", GameObject.Find("LeftSide").tag);
        Assert.Equal("Lethal", GameObject.Find("RightSide").tag);
        Assert.NotNull(GameObject.Find("Barrage"));
        Drop(spawner.coinCollectible);
        Assert.InRange(PlayerLogic.coinsCollected, 50, 99);
        float fuel = PlayerLogic.fuel;
        Drop(spawner.fuelCollectible);
        Assert.InRange(PlayerLogic.fuel - fuel, 2.9f, 3f);
        PlayerLogic.passangers = 3;
        Drop(spawner.reset);
        Assert.Equal(0, PlayerLogic.passangers);

        int slots = PlayerLogic.amountOfSpawnedObjects;
        var sharkedo = Drop(spawner.sharkedo);
        Engine.Run(0.5f);
        Assert.True(sharkedo == null);
        Assert.Equal(slots - 1, PlayerLogic.amountOfSpawnedObjects);
        int torpedoes = 0;
        for (GameObject torpedo; (torpedo = GameObject.Find("SharkedoTorpedo(Clone)")) != null; torpedoes++) torpedo.name = "counted";
        Assert.Equal(10, torpedoes);
    }

    [Fact]
    public void SpawnerPlacesObjectsOnTheRingUnlessFriendly()
    {
        var spawner = Play.OpenCalmSea();
        PlayerLogic.friendly = false;
        spawner.spawn(5);
        var reset = GameObject.FindGameObjectWithTag("Reset");
        Assert.InRange(Vector2.Distance(reset.transform.position, spawner.transform.position), 16f, 24f);
        Engine.Run(1);
        Assert.InRange(PlayerLogic.amountOfSpawnedObjects, 5, 7);

        PlayerLogic.friendly = true;
        int count = PlayerLogic.amountOfSpawnedObjects;
        spawner.spawn(0);
        Engine.Run(1);
        Assert.Equal(count, PlayerLogic.amountOfSpawnedObjects);

        // Far from the origin a pickup by the boat stays, and goes once 150 units behind it.
        var boat = GameObject.Find("Boat").transform;
        boat.position = new Vector3(500, 0, 0);
        var coin = Object.Instantiate(spawner.coinCollectible, boat.position + new Vector3(0, 20, 0), Quaternion.identity);
        Engine.Frame(0.02f);
        Assert.False(coin == null);
        boat.position = new Vector3(500, 200, 0);
        Engine.Run(0.1f);
        Assert.True(coin == null);
    }

    [Theory]
    [InlineData(0, 0.2001f, "Swimmer")]
    [InlineData(0, 0.1999f, "Surfer")]
    [InlineData(0, 0.1099f, "Windsurfer")]
    [InlineData(0, 0.0499f, "Fuelcollectible")]
    [InlineData(0, 0.0199f, "Coincollectible")]
    [InlineData(0, 0.0119f, "Sandtimer")]
    [InlineData(0, 0.0079f, "Reset")]
    [InlineData(0, 0.0039f, "Doublepoints")]
    [InlineData(0, 0f, "Swimmer")]
    [InlineData(1, 0.2071f, "Swimmer")]
    [InlineData(1, 0.2069f, "Surfer")]
    [InlineData(1, 0.0069f, "Invincible")]
    [InlineData(1, 0.0029f, "Sharkedo")]
    public void TypeBandsMoveUpForTheInvincibleAndSharkedoUpgrades(int upgrades, float roll, string tag)
    {
        var spawner = Play.OpenCalmSea(("Invincible", upgrades), ("Sharkedo", upgrades));
        var rollEnemyType = typeof(EnemySpawner).GetMethod("rollEnemyType", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal(tag, ((GameObject)rollEnemyType.Invoke(spawner, new object[] { roll, 0 })).tag);
    }
}
