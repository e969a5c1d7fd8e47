/*
 * Drives the game scene through Play.OpenCalmSea, which saves Capacity 1 and clears chasers and
 * power-ups, then steers with Program.Run commands and checks PlayerLogic's statics, on-screen
 * texts and transforms. Many checks compare a measurement before and after a timed wait, and they
 * rely on Play.Open's fixed random seed to make each run repeatable. The last tests call the
 * wheel, the engine knob and EMath directly, setting Time.deltaTime or stepping single engine
 * frames to pin exact values.
 */
using System.Collections.Generic;
using System.Linq;
using MiveVio;
using TMPro;
using UnityEngine;
using Xunit;

public class SailingTests
{
    /// <summary>
    /// Returns the boat's transform after opening the calm sea, for tests that follow its position
    /// and rotation.
    /// </summary>
    static Transform OpenCalmSea()
    {
        Play.OpenCalmSea();
        return GameObject.Find("Boat").transform;
    }

    /// <summary>
    /// Pressing at (100, 0) and dragging to (0, -100) sweeps the pointer a quarter turn clockwise
    /// around the wheel, which the wheel test reads as a normalized value of 0.45.
    /// </summary>
    static void SteerClockwise()
    {
        Program.Run("press Wheel 100 0");
        Program.Run("drag Wheel 0 -100");
    }

    [Fact]
    public void EngineUpAndWheelClockwiseSailTheBoatRightBurningMoreFuelForPoints()
    {
        var boat = OpenCalmSea();
        Program.Run("wait 2");
        // Two seconds at the starting engine setting give the idle burn from a full tank of 100,
        // which serves as the baseline for the faster run.
        float idleBurn = 100 - PlayerLogic.fuel;
        Program.Run("slide EngineSlider 8");
        SteerClockwise();
        Vector3 start = boat.position;
        float fuel = PlayerLogic.fuel, points = PlayerLogic.points;
        Program.Run("wait 2");

        // With the engine at 8 and the wheel held clockwise, the boat must cover more than 5 units
        // and end further right; a rotation.z below -0.1 is a clockwise turn about z.
        Assert.True(Vector2.Distance(start, boat.position) > 5);
        Assert.True(boat.position.x > start.x);
        Assert.True(boat.rotation.z < -0.1f);
        // The same two seconds must burn more than 1.5 times the idle fuel and earn more than 2.2
        // points, which is over 1.1 per second; the Points label shows the integer part of the
        // score.
        Assert.True(fuel - PlayerLogic.fuel > 1.5f * idleBurn);
        Assert.True(PlayerLogic.points - points > 2 * 1.1f);
        Assert.Equal("" + (int)PlayerLogic.points, Play.Get<TMP_Text>("Points").text);
    }

    [Fact]
    public void FullBoatShowsMaxAndTheOverloadSignAndSailsSlower()
    {
        // The first plain open confirms the sign starts hidden; OpenCalmSea then reopens the scene
        // from scratch and wipes PlayerPrefs again.
        Play.Open("GameScene");
        Assert.Null(GameObject.Find("OverloadSign"));
        var boat = OpenCalmSea();
        Program.Run("slide EngineSlider 10");
        Program.Run("wait 1");
        // With Capacity 1 the label reads 0 of 4 passengers.
        Assert.Equal("0/4", Play.Get<TMP_Text>("Passangers").text);
        Assert.Null(GameObject.Find("OverloadSign"));
        float y = boat.position.y;
        Program.Run("wait 1");
        float lightRun = boat.position.y - y;

        // Setting the count straight to the limit shows MAX! and the sign after one frame; the
        // next second's climb in y must be 40 to 60 percent of the light run, so a light run of 10
        // allows 4 to 6.
        PlayerLogic.passangers = 4;
        Program.Run("wait 0.02");
        Assert.Equal("MAX!", Play.Get<TMP_Text>("Passangers").text);
        Assert.NotNull(GameObject.Find("OverloadSign"));
        y = boat.position.y;
        Program.Run("wait 1");
        Assert.InRange(boat.position.y - y, 0.4f * lightRun, 0.6f * lightRun);
    }

    [Fact]
    public void PauseStopsFuelAndMovementUntilUnpaused()
    {
        var boat = OpenCalmSea();
        Program.Run("slide EngineSlider 8");
        // The pause takes hold after one frame, so position and fuel are read after a 0.02 s wait,
        // and a full second later both must be unchanged.
        Program.Run("click Boat pauseGame");
        Program.Run("wait 0.02");
        Vector3 position = boat.position;
        float fuel = PlayerLogic.fuel;
        Program.Run("wait 1");
        Assert.Equal(position, boat.position);
        Assert.Equal(fuel, PlayerLogic.fuel);

        // After unpausing, the engine setting of 8 applies again: the boat climbs in y and fuel
        // drops.
        Program.Run("click Boat unpauseGame");
        Program.Run("wait 1");
        Assert.True(boat.position.y > position.y);
        Assert.True(PlayerLogic.fuel < fuel);
    }

    [Fact]
    public void RunningOutOfFuelSavesTheRunOnce()
    {
        OpenCalmSea();
        // The hiscore of 50 and coin total of 5 are saved after the scene opens, so the end-of-run
        // save reads them from there; fuel below zero ends the run during the wait.
        PlayerPrefs.SetInt("hiscore", 50);
        PlayerPrefs.SetInt("coinsTotal", 5);
        PlayerLogic.points = 100;
        PlayerLogic.coinsCollected = 10;
        PlayerLogic.invincibleTimer = 5;
        PlayerLogic.fuel = -1;
        Program.Run("wait 1");

        Assert.Equal("GONE!", Play.Get<TMP_Text>("Fuel").text);
        Assert.True(PlayerLogic.lostGame);
        Assert.Equal(100, PlayerPrefs.GetInt("hiscore", 0));
        Assert.Equal(100, PlayerPrefs.GetInt("lastScore", 0));
        // 10 + ln 100; coins: 10 found + sqrt(100) / 2 + 2 ln 100.
        Assert.Equal(14, PlayerPrefs.GetInt("experience", 0));
        // Working the comment above: ln 100 ≈ 4.61, so experience 14.61 is stored as 14, and coins
        // 10 + 5 + 9.21 = 24.21 add 24 to the saved 5.
        Assert.Equal(5 + 24, PlayerPrefs.GetInt("coinsTotal", 0));

        // The next run starts with no power-up left, and one that ends on zero points gives 10
        // experience and only the coins found.
        Play.Open("GameScene", ("coinsTotal", 5));
        // invincibleTimer was 5 when the last run ended, so reopening must reset it.
        Assert.Equal(0, PlayerLogic.invincibleTimer);
        PlayerLogic.points = 0;
        PlayerLogic.coinsCollected = 10;
        PlayerLogic.fuel = -1;
        Program.Run("wait 1");
        // With zero points the score-based terms add nothing, leaving 10 experience and the 10
        // coins found.
        Assert.Equal(10, PlayerPrefs.GetInt("experience", 0));
        Assert.Equal(5 + 10, PlayerPrefs.GetInt("coinsTotal", 0));
    }

    [Fact]
    public void MapTilesMoveOnWhenTheBoatCrossesTheirMidline()
    {
        var boat = OpenCalmSea();
        // The values 199 and 201 sit on either side of x 200, half the 400-unit spacing between
        // Map1 and Map2, so one frame on each side shows the tiles before and after they move.
        boat.position = new Vector3(199, 0, 0);
        Program.Run("wait 0.02");
        Assert.Equal(0, GameObject.Find("Map1").transform.position.x);
        Assert.Equal(400, GameObject.Find("Map2").transform.position.x);
        boat.position = new Vector3(201, 0, 0);
        Program.Run("wait 0.02");
        Assert.Equal(400, GameObject.Find("Map1").transform.position.x);
        Assert.Equal(800, GameObject.Find("Map3").transform.position.x);
    }

    [Fact]
    public void CameraZoomsWithItsSliderAndTurnsWithTheBoatOnlyCourseUp()
    {
        OpenCalmSea();
        var camera = GameObject.Find("Camera");
        // Camera slider 1 gives orthographic size 10. In the default orientation the camera's z
        // stays within ±0.01 while Movement.rotation shows the boat turning.
        Program.Run("slide CameraSlider 1");
        SteerClockwise();
        Program.Run("wait 2");
        Assert.Equal(10, camera.GetComponent<Camera>().orthographicSize);
        Assert.True(Movement.rotation < -0.1f);
        Assert.InRange(camera.transform.rotation.z, -0.01f, 0.01f);

        // changeOrientation makes the camera follow the boat's heading; after a second its z
        // matches the boat's to three decimals.
        Program.Run("click Camera changeOrientation");
        Program.Run("wait 1");
        Assert.True(camera.transform.rotation.z < -0.1f);
        Assert.Equal(GameObject.Find("Boat").transform.rotation.z, camera.transform.rotation.z, 3);
    }

    [Fact]
    public void AfterTheFirstDelayAShoutPlaysItsClipAndTrigger()
    {
        OpenCalmSea();
        var animator = Play.Get<Animator>("Shouts");
        // Nothing is printed through 4.9 s. The next 5 s cover the first shout, which sets exactly
        // one animator bool from 1 to 10 (Single throws on none or several) and prints the clip at
        // that index, so bool 3 plays everyone.
        Assert.Equal("", Play.Output(() => Program.Run("wait 4.9")));
        string output = Play.Output(() => Program.Run("wait 5"));
        string[] clips = { "dmnYou", "ehh", "everyone", "likeEvery", "muahaha", "oiMate", "thisBoatIsCrazy", "whoIsTheCaptain", "youBetter", "youKnow" };
        int shout = Enumerable.Range(1, 10).Single(i => animator.GetBool("" + i));
        Assert.Contains("sound: " + clips[shout - 1], output);
    }

    [Fact]
    public void TutorialWaitsAtEachControlAndEndsPaused()
    {
        // Capacity 1 is saved as the menu's first launch would save it, since Play.Open wipes it.
        Play.Open("tutorialScene", ("Capacity", 1));
        var text = Play.Get<TMP_Text>("Tutorial");
        var lines = new List<string>();
        // Watch steps in 0.02 s frames, so 20 seconds is 1000 frames, and records the tutorial
        // text each time it changes; a line repeated later is recorded again, as the two Yarr
        // lines show.
        void Watch(float seconds)
        {
            for (int i = 0; i < seconds / 0.02f; i++)
            {
                Program.Run("wait 0.02");
                if (lines.LastOrDefault() != text.text) lines.Add(text.text);
            }
        }
        // The tutorial waits on the wheel line until One is tapped and on the further-distance
        // line until twoo is clicked, so each Watch ends at a control.
        Watch(20);
        Assert.Equal("Here, use this wheel to steer ya vessel.", lines.Last());
        Assert.NotNull(GameObject.Find("Wheel"));
        Assert.Null(GameObject.Find("CameraSlider"));
        Program.Run("tap One");
        Watch(10);
        Assert.Equal("Now chech what is at some further distance.", lines.Last());
        Assert.NotNull(GameObject.Find("CameraSlider"));
        Program.Run("click Tutorial twoo");
        Watch(10);
        Assert.NotNull(GameObject.Find("EngineSlider"));
        Assert.Null(GameObject.Find("Orientation"));
        Program.Run("click Tutorial threee");
        Watch(40);

        // The first entry is the empty text shown before the first line appears.
        Assert.Equal(new[] { "", "Ahoy mate!", "Welcome onboard your new shiny boat.", "Here, use this wheel to steer ya vessel.",
            "Good!", "Now chech what is at some further distance.", "Yarr doin' well mate!", "You can also mess with the engine.",
            "Yarr doin' well mate!", "Your mission is quite simple.", "Don't let them swimmers onto ya boat.",
            "You earn points if you go over them.", "You lose seats if they reach your side.", "And points mean money, hehe!",
            "The rest is all yours to try out.", "Use them power ups for example.", "Remember to check up the haven.",
            "There is some good stuff for you to buy.", "That's all for now mate.", "I wish you well in plays to come!" }, lines);
        // The tutorial ends with game time stopped through timeMultiplier 0, the last control
        // revealed, and no points scored or fuel used.
        Assert.Equal(0, PlayerLogic.timeMultiplier);
        Assert.NotNull(GameObject.Find("Orientation"));
        Assert.Equal(0, PlayerLogic.points);
        Assert.Equal(100, PlayerLogic.fuel);
    }

    [Fact]
    public void ChaseValueStepsTowardTheTargetByItsSpeedAndStopsWhenReached()
    {
        var emath = new EMath();
        // The arguments are target, then current. With deltaTime 0.02 and the default speed one
        // step moves 0.02, so 1 per second; speed 5 steps 0.1 in either direction.
        Time.deltaTime = 0.02f;
        Assert.Equal(0.02f, emath.chaseValue(1, 0), 5);
        Assert.Equal(0.98f, emath.chaseValue(0, 1), 5);
        Assert.Equal(1f, emath.chaseValue(1, 1));
        // When the gap left, here 0.01, is smaller than one step, the result lands exactly on the
        // target instead of overshooting it.
        Assert.Equal(1f, emath.chaseValue(1, 0.99f), 5);
        Assert.Equal(0.1f, emath.chaseValue(1, 0, 5), 5);
        Assert.Equal(-0.1f, emath.chaseValue(-1, 0, 5), 5);
        Assert.Equal(-1f, emath.chaseValue(-1, -1, 5));
    }
    [Fact]
    public void WheelTurnsClockwisePositiveAndReturnsToCentreWhenReleased()
    {
        Play.OpenCalmSea();
        Program.Run("press Wheel 100 0");
        Program.Run("drag Wheel 0 -100");
        Assert.Equal(0.45f, SteeringWheel.GetNormalizedValue(), 3);

        Program.Run("release Wheel 0 -100");
        // One frame after release the wheel has started back toward centre without getting there;
        // one more second brings it to exactly 0.
        Engine.Frame(0.02f);
        Assert.InRange(SteeringWheel.GetNormalizedValue(), 0.01f, 0.44f);
        Engine.Run(1);
        Assert.Equal(0f, SteeringWheel.GetNormalizedValue());
    }

    [Fact]
    public void EngineKnobFollowsTheDragAndStopsAtItsEnds()
    {
        Play.OpenCalmSea();
        var knob = Play.Get<EngineKnob>("EngineKnob");
        // Dragging 150 up from the press pins the knob at its top: normalized 1, engine order 100,
        // and after one frame a y position of 100.
        Program.Run("press EngineKnob -60 0");
        Program.Run("drag EngineKnob -60 150");
        Assert.Equal(1f, knob.GetNormalizedValue());
        Assert.Equal(100f, knob.GetEngineOrder());
        Engine.Frame(0.02f);
        Assert.Equal(100f, knob.transform.position.y);

        Program.Run("drag EngineKnob -60 400");
        Program.Run("release EngineKnob -60 101");
        Assert.Equal(-1f, knob.GetNormalizedValue());
        Assert.Equal(-100f, knob.GetEngineOrder());

        // A new press starts the next drag from where the pointer went down.
        Engine.Frame(0.02f);
        // The knob was left at -100 after the release, so a press there and a 10-unit drag upward
        // read -90.
        Program.Run("press EngineKnob -60 -100");
        Program.Run("drag EngineKnob -60 -90");
        Assert.Equal(-90f, knob.GetEngineOrder());
    }
}
