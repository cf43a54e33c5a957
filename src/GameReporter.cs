/*
 * Collects the drinks checked during a round and saves one summary row per round into PlayerPrefs
 * under "playerlist". Start loads the stored rows and clears the round's list; AddCorrectDrink and
 * AddMistakeDrink append the current order with its result; at round end AddMistakeReportToList
 * builds the row and AddMistakeListToJson writes the whole list back. Storage is double-encoded:
 * the rows become a Newtonsoft JSON string in PlayerList.playerdata, which JsonUtility then wraps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using System;

public class GameReporter : MonoBehaviour
{
    public static List<PlayerReport> playerreport=new List<PlayerReport>();
    public static List<PlayerData> PlayerDataList=new List<PlayerData>();
    public static PlayerReport drink;
    public static List<string> playerdrink=new List<string>();
    private static int time;
    void Start()
    {
        // The saved PlayerTime is the value read here at Start, not the time left when the row is
        // built.
        time=TimeUp.m_seconds;   
        // Each round saves only the drinks made in it.
        playerreport.Clear();
        // A missing key gives an empty string, which JsonUtility turns into null, so the list
        // starts empty, as after DeleteAll.
        if(JsonUtility.FromJson<PlayerList>(PlayerPrefs.GetString("playerlist"))!=null){
            PlayerDataList = JsonConvert.DeserializeObject<List<PlayerData>>(JsonUtility.FromJson<PlayerList>(PlayerPrefs.GetString("playerlist")).playerdata);
            
        }else{
            PlayerDataList=new List<PlayerData>();
        }
    }

    void Update()
    {
        
    }
    public static void AddCorrectDrink(){
        drink=new PlayerReport
        {
            Drink=RandomDrink.Rdrink,
            Ice=RandomDrink.Rice,
            Sugar=RandomDrink.Rsugar,
            Material=RandomDrink.Rmaterial,
            YorN="正確"
        };
        playerreport.Add(drink);
    }
    public static void AddMistakeDrink(){
        drink=new PlayerReport
        {
            Drink=RandomDrink.Rdrink,
            Ice=RandomDrink.Rice,
            Sugar=RandomDrink.Rsugar,
            Material=RandomDrink.Rmaterial,
            YorN="錯誤"
        };
        playerreport.Add(drink);
        // Only mistaken drinks go into playerdrink, each name once; correct ones are never added.
        if(playerdrink.Contains(RandomDrink.Rdrink)==false)
            playerdrink.Add(RandomDrink.Rdrink);
    }
    /// <summary>
    /// Appends one row per round with the drinks in playerreport, which Start clears.
    /// </summary>
    public static void AddMistakeReportToList(){  
        // PlayerDrink holds the round's reports as a nested JSON string, which
        // HistoryDrinkManager.print decodes again.
        PlayerData playerdata=new PlayerData
        {
            PlayerName=PlayerName.Name,
            PlayerRecipe=IntiScreen.GameLoadRecipe,
            PlayerCorrect=Score.correct_score,
            PlayerMistake=Score.mistake_score,
            PlayerTime=time,                   
            PlayerDrink=JsonConvert.SerializeObject(playerreport)
        };
        PlayerDataList.Add(playerdata);
    }
    public static void AddMistakeListToJson(){
        // All rows, old and new, are serialized, so each save replaces the stored key with the
        // full history.
        PlayerList playerlist=new PlayerList{playerdata=JsonConvert.SerializeObject(PlayerDataList)};
        Debug.Log(playerlist.playerdata);
        PlayerPrefs.SetString("playerlist",JsonUtility.ToJson(playerlist));
        
    }
    
    
}
