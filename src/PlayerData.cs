/*
 * Data shapes for saved rounds: PlayerList wraps a JSON string for JsonUtility, PlayerData is one
 * round's summary, and PlayerReport is one checked drink.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class PlayerList
{
    public string playerdata;
}
public class PlayerData
{
    public string PlayerName { get; set;}
    public int PlayerRecipe { get; set;}
    public int PlayerCorrect { get; set;}
    public int PlayerMistake { get; set;}
    public int PlayerTime { get; set;}
    /// <summary>
    /// Holds a JSON array of PlayerReport as text, not as objects.
    /// </summary>
    public string PlayerDrink{ get; set;}
}
public class PlayerReport
{
    public string Drink{ get; set;}
    public string Ice{ get; set;}
    public string Sugar{ get; set;}
    public string Material{ get; set;}
    public string YorN{ get; set;}
}
