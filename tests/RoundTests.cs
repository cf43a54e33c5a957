/*
 * Plays shop rounds through a Host and checks orders, stations, the cashier's comparison, pause
 * and the end of a round. Most checks read the static order on RandomDrink and the drink being
 * made on nowDrink. Several tests overwrite nowDrink or RandomDrink after Play.Right, just before
 * Submit, to test one rule of the cashier's check at a time. Player x positions and timer text
 * show whether time and movement were stopped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shop round: orders, stations, the cashier's check, pause and the round's end.</summary>
public class RoundTests
{
    /// <summary>A round whose slot holds only this drink, at the open cashier.</summary>
    static Host AtCashier(Drink drink)
    {
        // Walking to 收銀 and pressing Space opens the cashier, ready for Submit.
        var host = Play.Round(60, drink);
        host.Walk("收銀");
        host.Run("key Space");
        return host;
    }

    [Fact]
    public void RightDrinkScoresAPointAndWrongOneAMistake()
    {
        var host = Play.Round(60);
        string order = host.Run("show");
        Assert.Contains("飲品:" + RandomDrink.Rdrink, order);
        Assert.Contains("甜度:" + RandomDrink.Rsugar, order);
        Assert.Contains("冰塊:" + RandomDrink.Rice, order);
        // The tip may appear during the walk or afterwards, so both outputs are searched together.
        Assert.Contains("Tip: 請點擊空白鍵使用 紅茶", host.Walk("紅茶") + host.Run("show"));
        host.Make();
        Assert.Contains("TipCheck: 飲料完成?", host.Run("show"));
        string shown = host.Run("click Submit", "show");
        Assert.Contains("Correct: 1", shown);
        Assert.Equal("correct", Play.Object("RandomDrink").GetComponent<AudioSource>().lastPlayed.name);
        // A correct Submit scores a point, plays the "correct" clip and shows a new order.
        Assert.Contains("飲品:" + RandomDrink.Rdrink, shown);
        // Reopening and submitting with nothing made gives the error tip and one mistake.
        shown = host.Run("key Space", "click Submit", "show");
        Assert.Contains("TipCheck: 飲品製作錯誤", shown);
        Assert.Contains("Mistake: 1", shown);
    }

    [Fact]
    public void OpenPanelStopsWalkingAndTheDropdownRenamesTheTeaButton()
    {
        var host = Play.Round(60);
        host.Walk("青茶");
        // With the station panel open, holding D for a second leaves the player at x=2.
        host.Run("key Space", "key D 1");
        Assert.Equal(2, Play.Object("Player").transform.position.x, 3);
        // Dropdown option 3 renames the tea button to 烏龍茶, and clicking it adds that tea to the
        // drink.
        string shown = host.Run("select Dropdown 3", "click 烏龍茶", "show");
        Assert.Contains("Label: 烏龍茶", shown);
        Assert.Contains("茶類:\n\t烏龍茶", shown);
        host.Run("click Close", "key D 0.4");
        // Once the panel is closed, 0.4 s of D moves the player from 2 to 4, which is five units
        // per second.
        Assert.Equal(4, Play.Object("Player").transform.position.x, 3);
    }

    [Fact]
    public void PauseStopsTimeAndWalkingUntilResumed()
    {
        var host = Play.Round(60);
        host.Run("key P", "key D 1", "wait 2");
        Assert.Contains("[button] Resume", host.Run("show"));
        Assert.Equal(0, Play.Object("Player").transform.position.x);
        // While paused, neither the held key nor the two-second wait moves the player or the
        // one-minute timer.
        Assert.Contains("Timer: 01:00", host.Run("show"));
        host.Run("key P", "wait 1.1");
        // Unpaused, 1.1 s takes the timer from 01:00 to 00:59.
        Assert.Contains("Timer: 00:59", host.Run("show"));
        host.Run("click Pause");
        Assert.Equal(0f, Time.timeScale);
        host.Run("click Resume", "key D 0.4");
        // After Resume, 0.4 s moves the player 2 units from 0, the same five units per second as
        // in the panel test.
        Assert.Equal(2, Play.Object("Player").transform.position.x, 3);
    }

    [Fact]
    public void RoundCountsDownThenEndsAndIsSavedToTheHistory()
    {
        var host = Play.Round(8);
        Assert.Contains("Timer: 00:08", host.Run("show"));
        host.Walk("收銀");
        host.Run("key Space", "click Submit");
        // Walking and submitting used five of the eight seconds, and the wait of 4 then runs the
        // round out.
        Assert.Contains("Timer: 00:03", host.Run("show"));
        string missed = RandomDrink.Rdrink;
        host.Run("wait 4");
        Assert.Contains("[button] Report", host.Run("show"));
        Play.Right(new[] { Play.MilkTea, Play.GreenTea }.First(d => d.Name == missed));
        // After the round ends, a correct drink no longer scores.
        Assert.Contains("Correct: 0", host.Run("click Submit", "show"));
        host.Run("click Close", "key P", "key P", "key A 0.4");
        Assert.Equal(0f, Time.timeScale);
        // Time stays stopped after the round ends, even with P pressed twice, so the player does
        // not move from the cashier at x=26.
        Assert.Equal(26, Play.Object("Player").transform.position.x, 3);
        // The stored list is JsonUtility JSON whose playerdata field is a Newtonsoft JSON array.
        // Each round's PlayerDrink field is nested the same way.
        var round = Newtonsoft.Json.JsonConvert.DeserializeObject<PlayerData[]>(JsonUtility.FromJson<PlayerList>(PlayerPrefs.GetString("playerlist")).playerdata).Single();
        Assert.Equal(("Amy", 1, 8, 0, 1), (round.PlayerName, round.PlayerRecipe, round.PlayerTime, round.PlayerCorrect, round.PlayerMistake));
        var drink = Newtonsoft.Json.JsonConvert.DeserializeObject<PlayerReport[]>(round.PlayerDrink).Single();
        Assert.Equal((missed, "錯誤"), (drink.Drink, drink.YorN));
    }

    [Fact]
    public void StartingWithNoSlotLoadedGoesBackToTheTitle()
    {
        var host = Play.Start();
        Assert.Contains("== Screen_Title ==", host.Run("click Start"));
        host.Slot(1, Play.GreenTea);
        host.Begin(1);
        // Loading slot 3, which this test never fills, still sends Start back to the title.
        host.Run("wait 3", "click Title", "click Load", "click Load3", "click Back");
        Assert.Contains("== Screen_Title ==", host.Run("click Start"));
        Assert.Equal("Screen_Title", Play.Scene);
    }

    [Fact]
    public void HotDrinkWithNoHotOptionsIsOrderedWithoutIce()
    {
        var hot = Play.GreenTea with { Ice = "熱飲" };
        var host = AtCashier(hot);
        // The slot has no hot options, so the hot drink is ordered with an empty ice value.
        Assert.Equal("", RandomDrink.Rice);
        Play.Right(hot);
        Assert.Contains("Correct: 1", host.Run("click Submit", "show"));
    }

    [Fact]
    public void MadeSugarMustCarryTheSugarType()
    {
        var host = AtCashier(Play.GreenTea);
        Play.Right(Play.GreenTea);
        // Replacing the made sugar with only the ordered sugar value makes the drink wrong. The
        // correct drink from Play.Right passes.
        nowDrink.sugar = RandomDrink.Rsugar;
        Assert.Contains("Mistake: 1", host.Run("click Submit", "show"));
        Play.Right(Play.GreenTea);
        Assert.Contains("Correct: 1", host.Run("click Submit", "show"));
    }

    [Fact]
    public void TwoToppingsCountInEitherOrder()
    {
        var host = AtCashier(Play.MilkTea);
        RandomDrink.Rmaterial = "布丁";
        Play.Right(Play.MilkTea);
        // With 布丁 added to the order, toppings given in the other order still count as correct.
        // Dropping one of them counts as a mistake.
        nowDrink.material = "布丁 珍珠 ";
        Assert.Contains("Correct: 1", host.Run("click Submit", "show"));
        host.Run("key Space");
        RandomDrink.Rmaterial = "布丁";
        Play.Right(Play.MilkTea);
        nowDrink.material = "珍珠 ";
        Assert.Contains("Mistake: 1", host.Run("click Submit", "show"));
    }

    [Fact]
    public void FridgeXAllowsNothingFromTheFridge()
    {
        var host = AtCashier(Play.GreenTea);
        Play.Right(Play.GreenTea);
        // 綠茶's fridge pick is X, so any fridge item in the made drink counts as a mistake.
        nowDrink.refr = "鮮奶";
        Assert.Contains("Mistake: 1", host.Run("click Submit", "show"));
    }

    [Fact]
    public void AtMostTwoToppingsGoIntoTheDrink()
    {
        var host = Play.Round(60);
        host.Use("加料桌", "珍珠", "布丁", "芋頭");
        // The third topping is ignored, and each kept topping is followed by a space.
        Assert.Equal("珍珠 布丁 ", nowDrink.material);
    }

    [Fact]
    public void SteamStationOffersTheHotOptionsTakenOutOfTheIceList()
    {
        var host = Play.Start();
        // 熱 and 溫 are added to the Ice list. In the round they appear at the steam station, not at
        // the ice station.
        host.Run("click Recipe1", "click Ice", "type nameIce 熱", "click Add", "type nameIce 溫", "click Add", "click Close", "click Drink");
        host.Run(Play.Compose(Play.GreenTea));
        host.Run("click Save1", "click Back");
        host.Begin(60);
        host.Walk("冰塊");
        string ice = host.Run("key Space", "show", "click Close");
        Assert.DoesNotContain("\"熱\"", ice);
        Assert.Contains("\"去冰\"", ice);
        host.Walk("蒸汽機");
        string steam = host.Run("key Space", "show");
        Assert.Contains("\"熱\"", steam);
        Assert.Contains("\"溫\"", steam);
        Assert.DoesNotContain("\"去冰\"", steam);
    }
}
