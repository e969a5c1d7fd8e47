using UnityEngine;
using Xunit;

public class SailingTests
{
    [Fact]
    public void WheelTurnsClockwisePositiveAndReturnsToCentreWhenReleased()
    {
        Play.Open("GameScene", ("Capacity", 1));
        Program.Run("press Wheel 100 0");
        Program.Run("drag Wheel 0 -100");
        Assert.Equal(0.45f, SteeringWheel.GetNormalizedValue(), 3);

        Program.Run("release Wheel 0 -100");
        Engine.Frame(0.02f);
        Assert.InRange(SteeringWheel.GetNormalizedValue(), 0.01f, 0.44f);
        Engine.Run(1);
        Assert.Equal(0f, SteeringWheel.GetNormalizedValue());
    }

    [Fact]
    public void EngineKnobFollowsTheDragAndStopsAtItsEnds()
    {
        Play.Open("GameScene", ("Capacity", 1));
        var knob = Play.Get<EngineKnob>("EngineKnob");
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
    }
}
