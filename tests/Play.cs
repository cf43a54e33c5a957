using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public record Drink(string Name, string Tea, string Refr, string Material, string Cup, string Ice, string Sugar);

/// <summary>Plays the example's scenes through its typed actions, as a player would.</summary>
public static class Play
{
    public static readonly Drink MilkTea = new("奶茶", "紅茶", "鮮奶", "珍珠", "紙杯", "冰飲", "蔗糖");
    public static readonly Drink GreenTea = new("綠茶", "綠茶", "X", "X", "塑膠杯", "冰飲", "黑糖");
    static int at;

    /// <summary>A new game with no saved data, past the splash, on the title.</summary>
    public static Host Start()
    {
        File.Delete("PlayerPrefs.json");
        var host = new Host();
        host.Run("wait 1.2");
        return host;
    }

    /// <summary>Plays the lines and returns what the game printed.</summary>
    public static string Run(this Host host, params string[] lines) => Capture(() =>
    {
        foreach (string line in lines) host.Do(line);
    });

    public static string Capture(Action action)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static GameObject Object(string name) =>
        Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).First(g => g.name == name);

    public static string[] Compose(Drink d) => new[] {
        $"click newTea/{d.Tea}", $"click newRefr/{d.Refr}", $"click newMaterial/{d.Material}", $"click newCup/{d.Cup}",
        $"toggle {d.Ice}", $"toggle {d.Sugar}", $"type nameDrink {d.Name}", "click Add" };

    /// <summary>Saves the drinks into the slot from the editor, and goes back to the title.</summary>
    public static void Slot(this Host host, int slot, params Drink[] drinks)
    {
        host.Run($"click Recipe{slot}", "click Drink");
        host.Run(drinks.SelectMany(Compose).ToArray());
        host.Run($"click Save{slot}", "click Back");
    }

    /// <summary>Loads the slot, sets the round's length and the trainee, if named, and starts the round.</summary>
    public static void Begin(this Host host, int seconds, string name = "Amy", int slot = 1)
    {
        host.Run("click Load", $"click Load{slot}", "click Back", "click Setting", $"type Input_Min {seconds / 60}", $"type Input_Sec {seconds % 60}", "click SetTime");
        if (name != null) host.Run($"type InputName {name}", "click SetName");
        host.Run("click Back", "click Start");
        at = -1;
    }

    public static Host Round(int seconds, params Drink[] drinks)
    {
        var host = Start();
        host.Slot(1, drinks.Length > 0 ? drinks : new[] { MilkTea, GreenTea });
        host.Begin(seconds);
        return host;
    }

    /// <summary>Walks along the row of stations to the one named.</summary>
    public static string Walk(this Host host, string station)
    {
        int to = Array.IndexOf(Scenes.Stations, station);
        string key = to > at ? "D" : "A";
        float seconds = Math.Abs(to - at) * Scenes.StationSpacing / 5;
        at = to;
        return host.Run($"key {key} {seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
    }

    public static string Use(this Host host, string station, params string[] clicks)
    {
        host.Walk(station);
        return host.Run(new[] { "key Space" }.Concat(clicks.Select(c => "click " + c)).Append("click Close").ToArray());
    }

    /// <summary>The recipe's topping and the order's drawn one, leaving out none ("X" or "").</summary>
    static string[] Toppings(Drink d) => new[] { d.Material, RandomDrink.Rmaterial }.Where(m => m != "X" && m != "").ToArray();

    /// <summary>Makes the ordered drink at the stations, then opens the cashier.</summary>
    public static void Make(this Host host)
    {
        Drink d = new[] { MilkTea, GreenTea }.First(r => r.Name == RandomDrink.Rdrink);
        host.Use(d.Tea, d.Tea);
        host.Use("冰塊", RandomDrink.Rice);
        host.Use("加料桌", Toppings(d));
        host.Use("糖", d.Sugar + RandomDrink.Rsugar);
        host.Use("杯子", d.Cup);
        if (d.Refr != "X") host.Use("冰箱", d.Refr);
        host.Walk("收銀");
        host.Run("key Space");
    }

    /// <summary>Sets the drink being made to the right one for the order.</summary>
    public static void Right(Drink d)
    {
        nowDrink.tea = d.Tea;
        nowDrink.cup = d.Cup;
        nowDrink.refr = d.Refr == "X" ? "" : d.Refr;
        nowDrink.ice = RandomDrink.Rice;
        nowDrink.sugar = d.Sugar + RandomDrink.Rsugar;
        nowDrink.material = string.Concat(Toppings(d).Select(m => m + " "));
    }
}
