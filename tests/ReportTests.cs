/*
 * Builds a report history from two real rounds and checks how it is listed, how a row opens its
 * drinks, how Practice replays only the missed drinks, and how DeleteAll clears the stored list.
 * Two further tests call components no button runs: TextGradient.ModifyMesh on a hand-built mesh,
 * and the static clips of CorrectOrError.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The history of rounds, practice of the drinks missed, and the parts no button runs.</summary>
public class ReportTests
{
    /// <summary>Amy misses one drink on slot 1, then 家譜 two on slot 2; opens the report.</summary>
    static Host TwoRounds(out string amyMissed)
    {
        var host = Play.Start();
        // Slot 1 holds two drinks and the slot 2 round holds one. Amy's order can be either drink,
        // while 家譜's orders are always 綠茶.
        host.Slot(1, Play.MilkTea, Play.GreenTea);
        host.Begin(7, "Amy");
        host.Walk("收銀");
        // Submitting at the cashier without making anything counts as a mistake. The ordered drink
        // is read right after, before the next order replaces it.
        host.Run("key Space", "click Submit");
        amyMissed = RandomDrink.Rdrink;
        // The wait lets the 7-second round run out before the Title button is used.
        host.Run("wait 3", "click Title");
        host.Slot(2, Play.GreenTea);
        host.Begin(7, "家譜", 2);
        host.Walk("收銀");
        host.Run("key Space", "click Submit", "click Submit", "wait 3", "click Report");
        return host;
    }

    [Fact]
    public void HistoryListsRoundsShowsARowsDrinksAndDeleteAllEmptiesIt()
    {
        var host = TwoRounds(out _);
        string shown = host.Run("show");
        // Each row reports the trainee, slot, round seconds, correct count and mistake count.
        Assert.Contains("使用者:Amy  使用食譜:1  時間(總秒數):7  正確:0  錯誤:1", shown);
        Assert.Contains("使用者:家譜  使用食譜:2  時間(總秒數):7  正確:0  錯誤:2", shown);
        // Opening 家譜's row lists its two drinks, both 綠茶 and both wrong, together with a Practice
        // button. Close hides both.
        shown = host.Run("click 使用食譜:2", "show");
        Assert.Equal(2, shown.Split('\n').Count(l => l.Contains("飲品:")));
        Assert.Equal(2, shown.Split('\n').Count(l => l.Contains("飲品:綠茶") && l.Contains("是否正確:錯誤")));
        Assert.Contains("[button] Practice", shown);
        shown = host.Run("click Close", "show");
        Assert.DoesNotContain("飲品:", shown);
        Assert.DoesNotContain("[button] Practice", shown);
        shown = host.Run("click DeleteAll", "show");
        Assert.DoesNotContain("使用者:", shown);
        // DeleteAll removes every row and empties the playerlist key.
        Assert.Equal("", PlayerPrefs.GetString("playerlist"));
    }

    [Fact]
    public void RowsSiblingIndexPicksItsRoundAndTheDigitAfterItsRecipeWordItsSlot()
    {
        var host = TwoRounds(out _);
        host.Run("click 使用食譜:2");
        // The second row has sibling index 1, and the digit after 使用食譜 gives slot 2. The first row
        // gives 0 and slot 1.
        Assert.Equal((1, 2), (GetNum.clickNum, HistoryManager.nowRecipe));
        host.Run("click Close", "click 使用食譜:1");
        Assert.Equal((0, 1), (GetNum.clickNum, HistoryManager.nowRecipe));
    }

    [Fact]
    public void PracticeOrdersOnlyTheDrinksMissedInThatRound()
    {
        var host = TwoRounds(out string missed);
        Assert.Contains("== Screen_Game ==", host.Run("click 使用食譜:1", "click Practice"));
        // Practice loads only the drink Amy missed, both as the name list and as its single recipe
        // record.
        Assert.Equal(new[] { missed }, GameLoad.DrinkLoad);
        Assert.Equal(missed, Assert.Single(GameLoad.DrinkDicLoad).drinksave);
        Assert.Contains("飲品:" + missed, host.Run("show"));
        // After the practice round ends, loading slot 1 again must give back both of its drinks.
        MainFactory.GameSetRecipe = 0; // as in a run that never opened the editor
        host.Run("wait 8", "click Title", "click Load", "click Load1", "click Back", "click Start");
        Assert.Equal(new[] { "奶茶", "綠茶" }, GameLoad.DrinkLoad);
    }

    [Fact]
    public void GradientRunsFromBottomColorAtTheLowestToTopColorAtTheHighest()
    {
        Play.Start();
        var gradient = Play.Object("Title").GetComponent<TextGradient>();
        var mesh = new VertexHelper();
        // The y values span -1 to 20, and they are given out of order so the lowest and highest
        // must be found, not assumed from position.
        foreach (float y in new[] { 5f, 20f, 0f, -1f, 19f }) mesh.AddVert(new UIVertex { position = new Vector3(0, y) });
        gradient.ModifyMesh(mesh);
        var shades = Enumerable.Range(0, 5).Select(i =>
        {
            var v = new UIVertex();
            mesh.PopulateUIVertex(ref v, i);
            return v.color.r;
        });
        // The red values follow (y+1)/21 of 255, rounded down. For y=5, that is 6/21·255 = 72.86,
        // which becomes 72. For y=0, it is 12; for y=19, it is 242.
        Assert.Equal(new byte[] { 72, 255, 12, 0, 242 }, shades);
    }

    [Fact]
    public void CorrectOrErrorSetsAndPlaysItsClipOnTheObjectsAudioSource()
    {
        var host = Play.Start();
        var checker = new GameObject("Checker");
        var source = checker.AddComponent<AudioSource>();
        checker.AddComponent<CorrectOrError>();
        // The short wait gives the new component a frame to start before its static methods are
        // called.
        host.Run("wait 0.1");
        CorrectOrError.drinkCorrect = new AudioClip { name = "yes" };
        CorrectOrError.drinkError = new AudioClip { name = "no" };
        // Each call sets the object's AudioSource clip and plays it, so both the current clip and
        // the last played clip name the chosen sound.
        CorrectOrError.YesCorrect();
        Assert.Equal(("yes", "yes"), (source.clip.name, source.lastPlayed.name));
        CorrectOrError.NoCorrect();
        Assert.Equal(("no", "no"), (source.clip.name, source.lastPlayed.name));
    }
}
