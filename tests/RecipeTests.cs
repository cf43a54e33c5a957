/*
 * Drives the recipe editor through a Host with scripted commands such as click, type and show.
 * Each test checks the result in two places: the rendered text that Run returns, and the static
 * lists on MainFactory or the JSON kept in PlayerPrefs. Every test starts with Play.Start() and
 * opens a slot with a RecipeN click before it edits anything.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The recipe editor: opening a slot, editing lists, composing drinks, saving and resetting.</summary>
public class RecipeTests
{
    [Fact]
    public void OpeningAnEmptySlotSavesTheBuiltInListsIntoIt()
    {
        var host = Play.Start();
        // The key is empty before the click. Opening the slot fills it with JSON that JsonUtility
        // reads back as DrinkData, with four ice options and no drinks.
        Assert.Equal("", PlayerPrefs.GetString("Recipe2"));
        host.Run("click Recipe2");
        Assert.Equal(2, MainFactory.GameSetRecipe);
        var saved = JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe2"));
        Assert.Equal(new[] { "正常冰", "少冰", "微冰", "去冰" }, saved.iceWhat);
        Assert.Empty(saved.drinkWhat);
    }

    [Fact]
    public void AddPutsANameInTheListAndDeleteTakesItOff()
    {
        var host = Play.Start();
        // Run returns the rendered screen, where list entries appear in quotes, so the check
        // matches the quoted name rather than any stray text.
        string shown = host.Run("click Recipe1", "click Cup", "type nameCup 玻璃杯", "click Add", "show");
        Assert.Contains("\"玻璃杯\"", shown);
        Assert.Contains("玻璃杯", MainFactory.Cup);
        // After Delete, the next click on a name removes it. The remaining order shows that Add
        // appended 玻璃杯 at the end.
        shown = host.Run("click Delete", "click 紙杯", "show");
        Assert.DoesNotContain("\"紙杯\"", shown);
        Assert.Equal(new[] { "塑膠杯", "玻璃杯" }, MainFactory.Cup);
        // The delete prompt text is gone from the screen once an entry has been picked for
        // deletion.
        Assert.DoesNotContain("請選擇要刪除品項!", shown);
    }

    [Fact]
    public void BlankAndRepeatedNamesAreRefused()
    {
        var host = Play.Start();
        // The first Add gets an empty box and the second gets a name already in the list. The
        // count stays at nine, so neither was added.
        host.Run("click Recipe1", "click Material", "type nameMaterial ", "click Add", "type nameMaterial 珍珠", "click Add");
        Assert.Equal(9, MainFactory.Material.Count);
        Assert.Single(host.Run("show").Split('\n'), l => l.Contains("\"珍珠\""));
    }

    [Fact]
    public void TheFourBaseTeasCantBeDeleted()
    {
        var host = Play.Start();
        // In delete mode, clicking 紅茶 leaves it in Tea. A later click on RO水 still leaves exactly
        // the four names listed below.
        host.Run("click Recipe1", "click Tea", "click Delete", "click 紅茶");
        Assert.Contains("紅茶", MainFactory.Tea);
        host.Run("click RO水");
        Assert.Equal(new[] { "紅茶", "綠茶", "青茶", "烏龍茶" }, MainFactory.Tea);
        Assert.Contains("\"紅茶\"", host.Run("show"));
    }

    [Fact]
    public void ComposedDrinkIsRecordedAndDeleteRemovesIt()
    {
        var host = Play.Start();
        // Clicking a newTea button records a pick for the drink being composed, and show reports
        // each pick on a "field: value" line.
        host.Run("click Recipe1", "click Drink", "click newTea/紅茶");
        Assert.Contains("newTea: 紅茶", host.Run("show"));
        // The with expressions give three drinks that differ only in name, ice and sugar, so each
        // stored field can be traced to its source.
        var drinks = new[] { Play.MilkTea, Play.MilkTea with { Name = "熱奶茶", Ice = "熱飲", Sugar = "蜂蜜" },
            Play.MilkTea with { Name = "黑糖奶茶", Ice = "冷熱皆可", Sugar = "黑糖" } };
        // Play.Compose turns each Drink into commands, and SelectMany joins them into one Run.
        host.Run(drinks.SelectMany(Play.Compose).ToArray());
        DrinkRec d = MainFactory.DrinkDic[0];
        Assert.Equal(("奶茶", "紅茶", "鮮奶", "珍珠", "紙杯"), (d.drinksave, d.teasave, d.refrsave, d.materialsave, d.cupsave));
        Assert.Equal(drinks.Select(r => (r.Name, r.Ice, r.Sugar)), MainFactory.DrinkDic.Select(r => (r.drinksave, r.icesave, r.sugarsave)));
        Assert.Equal(new[] { "奶茶", "熱奶茶", "黑糖奶茶" }, MainFactory.Drink);
        string shown = host.Run("show");
        // The slice drops nine leading characters and the four-character ": on" suffix, leaving
        // the toggle names. Only the last drink's ice and sugar toggles stay on.
        Assert.Equal(new[] { "冷熱皆可", "黑糖" }, shown.Split('\n').Where(l => l.EndsWith(": on")).Select(l => l[9..^4]));
        Assert.Contains("[button] Unit(Clone) \"奶茶\"", shown);
        // After the drinks are added, four picker fields read 目前的東西 again.
        Assert.Equal(4, shown.Split('\n').Count(l => l.EndsWith(": 目前的東西")));
        Assert.DoesNotContain("\"奶茶\"", host.Run("click Delete", "click 奶茶", "show"));
        Assert.Equal(new[] { "熱奶茶", "黑糖奶茶" }, MainFactory.Drink);
    }

    [Fact]
    public void DrinkWithAPickMissingIsRefused()
    {
        var host = Play.Start();
        host.Run("click Recipe1", "click Drink", "click newTea/紅茶", "click newRefr/X", "click newCup/紙杯",
            "toggle 冰飲", "toggle 蔗糖", "type nameDrink 紅茶", "click Add");
        // With no material picked, Add records nothing, and the material field still shows its
        // placeholder.
        Assert.Empty(MainFactory.DrinkDic);
        Assert.Contains("newMaterial: 目前的東西", host.Run("show"));
    }

    [Fact]
    public void SaveKeepsTheSlotAndResetRestoresTheBuiltInLists()
    {
        var host = Play.Start();
        // Close leaves the Refr list so that Drink can be opened. The added 椰奶 must persist
        // together with the composed 綠茶.
        host.Run("click Recipe3", "click Refr", "type nameRefr 椰奶", "click Add", "click Close", "click Drink");
        host.Run(Play.Compose(Play.GreenTea));
        Assert.Contains("Message: 存檔成功", host.Run("click Save3", "show"));
        // Going Back and reopening slot 3 reloads what Save3 stored: both the drink unit and the
        // added refr name.
        string shown = host.Run("click Back", "click Recipe3", "click Drink", "show");
        Assert.Contains("[button] Unit(Clone) \"綠茶\"", shown);
        Assert.Contains("\"椰奶\"", shown);
        Assert.Contains("Message: 初始化成功", host.Run("click Reset", "show"));
        Assert.Empty(MainFactory.DrinkDic);
        // Reset clears the drinks and brings Refr back to twelve entries, dropping 椰奶.
        Assert.Equal(12, MainFactory.Refr.Count);
    }

    [Fact]
    public void DebugLogsTheSelectedUnitsLabel()
    {
        var host = Play.Start();
        host.Run("click Recipe1", "click Ice", "click 微冰");
        var unit = EventSystem.current.currentSelectedGameObject;
        // The selected unit's grandparent holds the RecipeManager. Play.Capture runs its debug
        // method and returns the logged text.
        var panel = unit.transform.parent.parent.GetComponent<RecipeManager>();
        Assert.Equal("微冰", Play.Capture(panel.debug).Trim());
    }
}
