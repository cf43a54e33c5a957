/*
 * Shows the drinks from one saved round and builds a practice set from the drinks that round got
 * wrong. print reloads the rows from PlayerPrefs, takes the row at index GetNum.clickNum, adds one
 * BagUnit line per drink under DrinkBagNode and records each mistaken drink name once.
 * LoadPracticeRecipe then looks those names up in the recipe slot chosen by
 * HistoryManager.nowRecipe and publishes matches through the static PracticeRecipe lists and
 * IntiScreen flags. delete removes the shown lines and resets the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class HistoryDrinkManager : MonoBehaviour
{
    public BagUnit DrinkUnit;
    public Transform DrinkBagNode;
    public static List<PlayerData> PlayerDataList=new List<PlayerData>();
    private List<string> checkPracticeRecipe=new List<string>();
    public static List<DrinkRec> PracticeRecipe=new List<DrinkRec>();
    public static List<string> PracticeRecipeDrink=new List<string>();
    public DrinkRec practiceRecipe;
    public GameObject obj;
    // Start is called before the first frame update
    void Start()
    {
     
    }
    public void print()
    {
        // Clearing first means the practice names come only from the last row printed, not from
        // every row viewed.
        checkPracticeRecipe.Clear();
        PlayerDataList = JsonConvert.DeserializeObject<List<PlayerData>>(JsonUtility.FromJson<PlayerList>(PlayerPrefs.GetString("playerlist")).playerdata);
        // clickNum is the clicked row's sibling index; it lines up with this list because
        // HistoryManager adds one row per entry in stored order, as long as the row container
        // holds nothing else.
        PlayerData tempplayer=PlayerDataList[GetNum.clickNum];
        var playerdrink=JsonConvert.DeserializeObject<List<PlayerReport>>(tempplayer.PlayerDrink);   
        foreach(PlayerReport i in playerdrink){
            Debug.Log(tempplayer.PlayerName);
            string tempstring="  飲品:"+i.Drink+"  冰塊:"+i.Ice+"  甜度:"+i.Sugar+"  加料:"+i.Material+"  是否正確:"+i.YorN;
            var bag= Instantiate(DrinkUnit,DrinkBagNode);
            bag.TxUnit.text=tempstring;
            // Only mistaken drinks are kept, each name once, even if it failed several times in
            // the round.
            if(i.YorN=="錯誤" && checkPracticeRecipe.Contains(i.Drink)==false)
                checkPracticeRecipe.Add(i.Drink); 
        }
    }

    public void delete()
    {
        // Destroy takes effect at the end of the frame, so the children stay in place while this
        // loop walks them.
        foreach(Transform child in obj.transform) {
             GameObject.Destroy(child.gameObject);
         }
        // A later print without a new click shows the first row.
        GetNum.clickNum=0;
    }
    //載入練習食譜
    public void LoadPracticeRecipe(){
        PracticeRecipe.Clear();
        PracticeRecipeDrink.Clear();
        // The three branches differ only in the PlayerPrefs key and the slot number stored; any
        // other nowRecipe leaves both lists empty and the IntiScreen flags unchanged.
        if(HistoryManager.nowRecipe==1){
            var recipeData=JsonConvert.DeserializeObject<List<DrinkRec>>(JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe1")).objectWhat);
            // Looping over names first keeps PracticeRecipe in the order drinks were first missed;
            // break takes the first recipe entry with that name, and a name absent from the slot
            // adds nothing.
            foreach( string name in checkPracticeRecipe){               
                foreach(DrinkRec tempdata in recipeData){
                    if(tempdata.drinksave==name){
                        PracticeRecipeDrink.Add(name);
                        practiceRecipe=new DrinkRec
                        {
                            drinksave = tempdata.drinksave,
                            icesave   = tempdata.icesave,
                            sugarsave = tempdata.sugarsave,
                            cupsave =   tempdata.cupsave,
                            teasave =   tempdata.teasave,
                            refrsave =  tempdata.refrsave,
                            materialsave = tempdata.materialsave                      
                        };
                        PracticeRecipe.Add(practiceRecipe);
                        break;
                    }
                }
            }
            // A nonzero GameLoadRecipe is what lets RandomDrink.Start pick a first order, and
            // GameReporter saves it as PlayerRecipe.
            IntiScreen.GameLoadRecipe=1;
            IntiScreen.practice=true;
        }else if(HistoryManager.nowRecipe==2){
            var recipeData=JsonConvert.DeserializeObject<List<DrinkRec>>(JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe2")).objectWhat);
            foreach( string name in checkPracticeRecipe){
                foreach(DrinkRec tempdata in recipeData){
                    if(tempdata.drinksave==name){
                        PracticeRecipeDrink.Add(name);
                        practiceRecipe=new DrinkRec
                        {
                            drinksave = tempdata.drinksave,
                            icesave   = tempdata.icesave,
                            sugarsave = tempdata.sugarsave,
                            cupsave =   tempdata.cupsave,
                            teasave =   tempdata.teasave,
                            refrsave =  tempdata.refrsave,
                            materialsave = tempdata.materialsave
                        };
                        PracticeRecipe.Add(practiceRecipe);
                        break;
                    }
                }
            }
            IntiScreen.GameLoadRecipe=2;
            IntiScreen.practice=true;
        }else if(HistoryManager.nowRecipe==3){
            var recipeData=JsonConvert.DeserializeObject<List<DrinkRec>>(JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe3")).objectWhat);
            foreach( string name in checkPracticeRecipe){
                foreach(DrinkRec tempdata in recipeData){
                    if(tempdata.drinksave==name){
                        PracticeRecipeDrink.Add(name);
                        practiceRecipe=new DrinkRec
                        {
                            drinksave = tempdata.drinksave,
                            icesave   = tempdata.icesave,
                            sugarsave = tempdata.sugarsave,
                            cupsave =   tempdata.cupsave,
                            teasave =   tempdata.teasave,
                            refrsave =  tempdata.refrsave,
                            materialsave = tempdata.materialsave
                        };
                        PracticeRecipe.Add(practiceRecipe);
                        break;
                    }
                }
            }
            IntiScreen.GameLoadRecipe=3;
            IntiScreen.practice=true;
        }
        // This flag is cleared even when nowRecipe matched no slot.
        NoLoadError.NoLoadRecipe=false;
    }
}
