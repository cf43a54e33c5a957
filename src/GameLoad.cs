/*
 * Loads one of three saved recipe slots from PlayerPrefs into static lists that the play scene
 * reads. Start picks the slot from IntiScreen.GameLoadRecipe. It decodes the outer DrinkData with
 * JsonUtility and the nested drink records with Newtonsoft, then calls Refresh to reshape the
 * lists and reset the score. In practice mode the drink names and records come from
 * HistoryDrinkManager, while the ingredient lists still come from the slot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Newtonsoft.Json;

public class GameLoad : MonoBehaviour
{
    /// <summary>
    /// A load assigns these fields rather than filling them. After Start, each one refers to the
    /// decoded list or, in practice mode, to the HistoryDrinkManager list itself, so a change to
    /// one shows in the other.
    /// </summary>
    public static List<string> DrinkLoad = new List<string>();
    public static List<string> HotLoad = new List<string>();
    public static List<string> IceLoad = new List<string>();
    public static List<string> SugarLoad = new List<string>();
    public static List<string> TeaLoad = new List<string>();
    public static List<string> RefrLoad = new List<string>();
    public static List<string> CupLoad = new List<string>();
    public static List<string> MaterialLoad = new List<string>();
    public static List<DrinkRec> DrinkDicLoad = new List<DrinkRec>();

    public int LoadRecipe;
    private void Start()
    {
        // Any slot other than 1, 2 or 3, or one never saved, sends the player back to the title scene.
        LoadRecipe = IntiScreen.GameLoadRecipe;
        Debug.Log(LoadRecipe);
        if(LoadRecipe == 1 && PlayerPrefs.HasKey("Recipe1")) 
        {
            // objectWhat holds the drink records as a JSON string inside the outer JSON, so it
            // needs a second decode with JsonConvert.
            DrinkData _Data = JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe1"));
            IceLoad = _Data.iceWhat;
            SugarLoad = _Data.sugarWhat;
            CupLoad = _Data.cupWhat;
            TeaLoad = _Data.teaWhat;
            RefrLoad = _Data.refrWhat;
            MaterialLoad = _Data.materialWhat;
            if(IntiScreen.practice){
                DrinkLoad = HistoryDrinkManager.PracticeRecipeDrink;
                DrinkDicLoad = HistoryDrinkManager.PracticeRecipe;
                
            }
            else if(!IntiScreen.practice) {
                DrinkLoad = _Data.drinkWhat;
                DrinkDicLoad = JsonConvert.DeserializeObject<List<DrinkRec>>(_Data.objectWhat);
            }
            Refresh();
        }
        else if(LoadRecipe == 2 && PlayerPrefs.HasKey("Recipe2")) 
        {
            DrinkData _Data = JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe2"));
            IceLoad = _Data.iceWhat;
            SugarLoad = _Data.sugarWhat;
            CupLoad = _Data.cupWhat;
            TeaLoad = _Data.teaWhat;
            RefrLoad = _Data.refrWhat;
            MaterialLoad = _Data.materialWhat;
            if(IntiScreen.practice){
                DrinkLoad = HistoryDrinkManager.PracticeRecipeDrink;
                DrinkDicLoad = HistoryDrinkManager.PracticeRecipe;
                
            }
            else if(!IntiScreen.practice) {
                DrinkLoad = _Data.drinkWhat;
                DrinkDicLoad = JsonConvert.DeserializeObject<List<DrinkRec>>(_Data.objectWhat);
            }
            Refresh();

        }
        else if(LoadRecipe == 3 && PlayerPrefs.HasKey("Recipe3")) 
        {
            DrinkData _Data = JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe3"));
            DrinkLoad = _Data.drinkWhat;
            IceLoad = _Data.iceWhat;
            SugarLoad = _Data.sugarWhat;
            CupLoad = _Data.cupWhat;
            TeaLoad = _Data.teaWhat;
            RefrLoad = _Data.refrWhat;
            MaterialLoad = _Data.materialWhat;
            if(IntiScreen.practice){
                DrinkLoad = HistoryDrinkManager.PracticeRecipeDrink;
                DrinkDicLoad = HistoryDrinkManager.PracticeRecipe;
                
            }
            else if(!IntiScreen.practice) {
                DrinkLoad = _Data.drinkWhat;
                DrinkDicLoad = JsonConvert.DeserializeObject<List<DrinkRec>>(_Data.objectWhat);
            }
            Refresh();
        }
        else 
        {
            SceneManager.LoadScene("Screen_Title");
        }
    }

    /// <summary>
    /// Clearing HotLoad first keeps repeated loads from adding "熱" or "溫" twice. For example,
    /// IceLoad {"正常冰", "熱", "溫"} becomes {"正常冰"} and HotLoad becomes {"熱", "溫"}. List.Remove drops
    /// only the first match, so a duplicate entry would stay.
    /// </summary>
    private void Refresh()
    {
        HotLoad.Clear();
        if (IceLoad.Contains("熱")){
            HotLoad.Add("熱");
        }
        if (IceLoad.Contains("溫")){
            HotLoad.Add("溫");
        }
        // These removals change only the decoded lists in memory; the slot stored in PlayerPrefs
        // still holds these entries.
        IceLoad.Remove("溫");
        IceLoad.Remove("熱");
        TeaLoad.Remove("青茶");
        TeaLoad.Remove("綠茶");
        TeaLoad.Remove("紅茶");
        TeaLoad.Remove("烏龍茶");
        RefrLoad.Remove("X");
        MaterialLoad.Remove("X");
        // Every successful slot load starts both counters at zero.
        Score.correct_score = 0;
        Score.mistake_score = 0;
    }
}
