/*
 * Exercises the haven shop by opening the scene with saved coins and item levels, pressing
 * UniversalShoppingButton with an item name, and reading the item's UI Text label, PlayerPrefs and
 * printed sounds. Buy returns the captured console output, so an empty string means the press
 * printed nothing. The last test calls MivaZa.AuthorisePayment directly with no scene open,
 * clearing PlayerPrefs itself.
 */
using MiveVio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static string Label(string item)
    {
        return Play.Get<Text>(item).text;
    }

    static string Buy(string item)
    {
        return Play.Output(() => Program.Run("click Shop UniversalShoppingButton " + item));
    }

    [Fact]
    public void BuyingALevelWithEnoughCoinsRaisesItAndCountsTheCoinsDown()
    {
        // DeepTank at level 1 costs 300 and shows 400 at level 2, so the purchase takes 1000 down
        // to 700. The Coins label counts down over several seconds, so after one second it sits
        // between those values.
        Play.Open("havenScene", ("coinsTotal", 1000), ("DeepTank", 1));
        Assert.Equal("1000", Label("Coins"));
        Assert.Equal("300", Label("DeepTank"));
        Assert.Contains("sound: thankYou", Buy("DeepTank"));
        Assert.Equal(2, PlayerPrefs.GetInt("DeepTank", 0));
        Assert.Equal(700, PlayerPrefs.GetInt("coinsTotal", 0));
        Assert.Equal("400", Label("DeepTank"));
        Program.Run("wait 1");
        Assert.InRange(int.Parse(Label("Coins")), 900, 999);
        Program.Run("wait 6");
        Assert.Equal("700", Label("Coins"));
    }

    [Fact]
    public void TooFewCoinsChangeNothing()
    {
        // 299 is one coin short of the 300 price: the sound plays, and level, label and coins stay
        // as they were.
        Play.Open("havenScene", ("coinsTotal", 299), ("DeepTank", 1));
        Assert.Contains("sound: notEnoughCoinsFriend", Buy("DeepTank"));
        Program.Run("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("DeepTank", 0));
        Assert.Equal("299", Label("Coins"));
        Assert.Equal("300", Label("DeepTank"));
    }

    [Fact]
    public void ASingleItemIsBoughtOnce()
    {
        Play.Open("havenScene", ("coinsTotal", 1000));
        // The compass costs 300; a second press prints nothing and charges nothing.
        Buy("Compass");
        Assert.Equal("OWNED", Label("Compass"));
        Assert.Equal("", Buy("Compass"));
        Assert.Equal(700, PlayerPrefs.GetInt("coinsTotal", 0));
    }

    [Fact]
    public void TopLevelsDoNothing()
    {
        // Each saved level is that item's top: 4 for DoublePoints and SlowedTime, 5 for the rest.
        Play.Open("havenScene", ("coinsTotal", 5000), ("DeepTank", 5), ("DoublePoints", 4), ("SlowedTime", 4), ("Invincible", 5), ("Capacity", 5));
        foreach (string item in new[] { "DeepTank", "DoublePoints", "SlowedTime", "Invincible", "Capacity" })
        {
            Assert.Equal("", Buy(item));
            Assert.Equal("MAX", Label(item));
        }
        Assert.Equal(5000, PlayerPrefs.GetInt("coinsTotal", 0));
    }

    [Fact]
    public void OneBoatAndOneSeaAreSelectedAtATime()
    {
        Play.Open("havenScene", ("coinsTotal", 20000));
        // The first Kayak press buys it and the second selects it; Luxury is bought but left
        // unselected. Together the two purchases cost 6000 of the 20000.
        Buy("Kayak");
        Buy("Kayak");
        Buy("Luxury");
        Assert.Equal(14000, PlayerPrefs.GetInt("coinsTotal", 0));
        Assert.Equal("SELECTED", Label("Kayak"));
        Assert.Equal("OWNED", Label("Luxury"));
        Buy("Luxury");
        Assert.Equal("OWNED", Label("Kayak"));
        Assert.Equal("SELECTED", Label("Luxury"));
        Buy("RescueBoat");
        Assert.Equal("OWNED", Label("Luxury"));
        Assert.Equal("SELECTED", Label("RescueBoat"));
        // Setting BoatUI.type to 4 first shows that selecting RescueBoat writes type 0 to both the
        // static and the saved boatType.
        BoatUI.type = 4;
        Buy("RescueBoat");
        Assert.Equal(0, BoatUI.type);
        Assert.Equal(0, PlayerPrefs.GetInt("boatType", 1));

        // Seas work like boats: PlainSea shows FREE until it is selected, and selecting one sea
        // marks the other OWNED.
        Buy("RoughSea");
        Buy("PlainSea");
        Buy("RoughSea");
        Assert.Equal("FREE", Label("PlainSea"));
        Assert.Equal("SELECTED", Label("RoughSea"));
        Buy("PlainSea");
        Assert.Equal("SELECTED", Label("PlainSea"));
        Assert.Equal("OWNED", Label("RoughSea"));
    }

    [Fact]
    public void BoatPreviewShowsTheBoatOfItsType()
    {
        // The static type is 2 before opening, yet the preview shows the saved boatType 3 on load;
        // ChagneSprite then follows the static type.
        BoatUI.type = 2;
        Play.Open("havenScene", ("boatType", 3));
        var preview = Play.Get<Image>("BoatPreview");
        Assert.Equal("boat3", preview.sprite.name);
        BoatUI.type = 2;
        Program.Run("click BoatPreview ChagneSprite");
        Assert.Equal("boat2", preview.sprite.name);
    }

    [Fact]
    public void PapyrusGoesUpAndDownAndASelectedLuxuryOpensTheColorChooser()
    {
        Play.Open("havenScene", ("Luxury", 2));
        var papyrus = Play.Get<Animator>("Papyrus");
        Program.Run("click Shop PapyrusToggle");
        Assert.True(papyrus.GetBool("goDown"));
        Assert.False(papyrus.GetBool("goUp"));
        Program.Run("click Shop PapyrusToggle");
        Assert.True(papyrus.GetBool("goUp"));
        // goDown is reset by hand so the later check sees a new trigger; PapyrusUp puts the
        // papyrus back up, so the next toggle goes down.
        papyrus.ResetTrigger("goDown");
        Program.Run("click Shop PapyrusUp");
        Program.Run("click Shop PapyrusToggle");
        Assert.True(papyrus.GetBool("goDown"));

        // With Luxury saved at level 2, pressing it opens the colour chooser.
        Assert.Null(GameObject.Find("ColorChooser"));
        Buy("Luxury");
        Assert.NotNull(GameObject.Find("ColorChooser"));
    }

    [Theory]
    [InlineData(300, true, 0)]
    [InlineData(301, true, 1)]
    [InlineData(299, false, 299)]
    public void PaymentIsAuthorisedOnlyWhenTheCoinsCoverThePrice(int coins, bool authorised, int left)
    {
        // With no scene open, AuthorisePayment takes the price from coinsTotal when the coins
        // cover it, so 300 leaves 0 and 301 leaves 1, while 299 is refused and left unchanged.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("coinsTotal", coins);
        Assert.Equal(authorised, MivaZa.AuthorisePayment(300));
        Assert.Equal(left, PlayerPrefs.GetInt("coinsTotal", 0));
    }
}
