/*
 * Opens the score scene with a saved last score, hiscore and coin total, then checks the score and
 * rank text, the trophy animator, the coin count-up and the delayed Exit and Retry buttons.
 * PlayerLogic.coinsCollected is static and Play.Open clears only PlayerPrefs, so tests set it
 * before opening.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class ScoreTests
{
    static string Text(string name)
    {
        return Play.Get<TMP_Text>(name).text;
    }

    [Fact]
    public void NewHiScoreCountsTheCoinsUpThenShowsTheButtonsAndDoublingCountsOn()
    {
        // A last score equal to the saved hiscore counts as a new hiscore.
        PlayerLogic.coinsCollected = 20;
        Play.Open("scoreScene", ("lastScore", 500), ("hiscore", 500), ("coinsTotal", 20));
        Assert.Equal("Your score: 500 New HiScore\nYour rank: Seafarer", Text("ScoreText"));
        Assert.True(Play.Get<Animator>("Trophy").enabled);
        // The coin count finishes between 2.2 and 2.6 seconds, and Exit appears only once it has.
        Program.Run("wait 2.2");
        Assert.Null(GameObject.Find("Exit"));
        Program.Run("wait 0.4");
        Assert.Equal("Coins earned: 20", Text("CoinsEarned"));
        Assert.NotNull(GameObject.Find("Exit"));
        Assert.NotNull(GameObject.Find("Retry"));

        // After DoubleThemUP the saved total is 40 within one frame, while the label keeps
        // counting up to 40 over the next seconds.
        ScoreSceneManager.DoubleThemUP();
        Program.Run("wait 0.02");
        Assert.Equal(40, PlayerPrefs.GetInt("coinsTotal", 0));
        Program.Run("wait 3");
        Assert.Equal("Coins earned: 40", Text("CoinsEarned"));
    }

    [Theory]
    [InlineData(0, "Zero score = zero coins!")]
    [InlineData(-5, "Negative score? No coins!")]
    public void NoCoinsForZeroOrNegativeScoresButTheButtonsShow(int score, string message)
    {
        PlayerLogic.coinsCollected = 20;
        Play.Open("scoreScene", ("lastScore", score), ("hiscore", 100));
        Program.Run("wait 3");
        Assert.Equal(message, Text("CoinsEarned"));
        Assert.NotNull(GameObject.Find("Exit"));
        Assert.NotNull(GameObject.Find("Retry"));
        Assert.False(Play.Get<Animator>("Trophy").enabled);
    }

    /// <summary>
    /// Each pair of values straddles a rank boundary; for example, 99 and 100 split Land rat from
    /// Lost paddle. The hiscore of 30000 keeps New HiScore out of the text.
    /// </summary>
    [Theory]
    [InlineData(99, "Land rat")]
    [InlineData(100, "Lost paddle")]
    [InlineData(999, "Seafarer")]
    [InlineData(1000, "Experienced with beard")]
    [InlineData(24999, "The last of Captains")]
    [InlineData(25000, "Forgotten admiral")]
    public void RanksChangeAtTheirBoundaries(int score, string rank)
    {
        Play.Open("scoreScene", ("lastScore", score), ("hiscore", 30000));
        Assert.Equal("Your score: " + score + "\nYour rank: " + rank, Text("ScoreText"));
    }
}
