/*
 * Edits and stores the recipe book. The book is a set of static lists of drink names, ice, sugar,
 * tea, fridge items, cups and materials, plus DrinkRec records that pair each drink with its
 * choices. Start loads the slot chosen by SetRecipeNum. The Add methods append typed names and
 * pass them to Adddrink or RecipeManager through their static addNew and addBool pair, so a unit
 * can be shown. saveRecipeN writes everything to PlayerPrefs under "RecipeN". ActiveManager,
 * Adddrink and RecipeManager read these static lists directly, and ActiveManager deletes from
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Newtonsoft.Json;


public class MainFactory : MonoBehaviour
{
    public DrinkRec drinks;
    /// <summary>
    /// Holds one record per saved drink. Its drinksave values match the names in Drink, and
    /// ActiveManager removes from both together.
    /// </summary>
    public static List<DrinkRec> DrinkDic = new List<DrinkRec>();
    /// <summary>
    /// Set by SetRecipeNum before this scene starts; 0 or any value other than 1 to 3 leaves the
    /// static lists as they stand.
    /// </summary>
    public static int GameSetRecipe = 0;
    public InputField nameDrink;
    public static List<string> Drink = new List<string>();//存飲料列表..

    //---------------------------冰控制-------------------
    public ToggleGroup iceGroup;
    /// <summary>
    /// ReAll refills each list with the same values as these initializers.
    /// </summary>
    public static List<string> Ice = new List<string> { "正常冰", "少冰", "微冰", "去冰" };//存飲料需求需求列表..
    public InputField nameIce;

    //--------------------------糖控制--------------------
    public ToggleGroup sugarGroup;
    public static List<string> Sugar = new List<string> { "蜂蜜正常糖", "蜂蜜少糖", "蜂蜜半糖", "蜂蜜無糖", "黑糖正常糖", "黑糖少糖", "黑糖半糖", "黑糖無糖", "蔗糖正常糖", "蔗糖少糖", "蔗糖半糖", "蔗糖無糖" };//存飲料需求需求列表..
    public InputField nameSugar;

    //---------------------------茶控制-------------------
    public static List<string> Tea = new List<string> { "紅茶", "綠茶", "青茶", "烏龍茶", "RO水" };//存飲料需求需求列表..
    public InputField nameTea;
    public Text newTea;

    //-------------------------冰箱控制---------------------
    public static List<string> Refr = new List<string> { "X", "蘋果", "葡萄", "楊桃", "草莓", "鮮奶", "番茄", "西瓜", "柳橙", "甘蔗", "百香果", "奶精" };//存飲料需求需求列表..
    public InputField nameRefr;  
    public Text newRefr;

    //---------------------------杯控制-------------------
    public static List<string> Cup = new List<string> { "紙杯", "塑膠杯" };//存飲料需求需求列表..
    public InputField nameCup;
    public Text newCup;
    
    //---------------------------料控制-------------------
    public static List<string> Material = new List<string> { "X", "珍珠", "粉圓", "粉角", "粉粿", "布丁", "仙草凍", "芋頭", "椰果" };//存飲料需求需求列表..
    public InputField nameMaterial;
    public Text newMaterial;

    private void Start()
    {
        // Every LoadRecipeN also clears IntiScreen.practice.
        if(GameSetRecipe == 1) 
        {
            LoadRecipe1();

        }
        else if(GameSetRecipe == 2) 
        {
            LoadRecipe2();

        }
        else if(GameSetRecipe == 3) 
        {
            LoadRecipe3();
        }
    }

    public void AddDrink()
    {   
        // A drink is accepted only with a new, non-empty name and after all four Text fields have
        // been changed from "目前的東西"; otherwise the call does nothing.
        if (nameDrink.text != "" && !Drink.Contains(nameDrink.text)&& newCup.text != "目前的東西" && newTea.text != "目前的東西" && newMaterial.text != "目前的東西" && newRefr.text != "目前的東西") //防止使用者輸入空的..
        {
            // The GameObject name of the chosen toggle is stored as the value, so each toggle must
            // be named after its option. A group with no toggle on gives null from FirstOrDefault,
            // and reading name then throws.
            string ice = iceGroup.ActiveToggles().FirstOrDefault().name; //Get item textValue
            string sugar = sugarGroup.ActiveToggles().FirstOrDefault().name;
            
            drinks = new DrinkRec
            {
              drinksave = nameDrink.text,
              icesave = ice,
              sugarsave = sugar,
              cupsave = newCup.text,
              teasave = newTea.text,
              refrsave = newRefr.text,
              materialsave = newMaterial.text 
            };
            DrinkDic.Add(drinks);
            // Resetting the four fields makes the next AddDrink wait for fresh picks.
            newCup.text = "目前的東西";
            newTea.text = "目前的東西";
            newMaterial.text = "目前的東西";
            newRefr.text = "目前的東西";
            Drink.Add(nameDrink.text);//把輸入的項目給加到列表裡面..
            // Adddrink.add shows the unit later and clears this pair. A second AddDrink before
            // that overwrites addNew, so only the last name gets a unit.
            Adddrink.addNew = nameDrink.text ;
            Adddrink.addBool = true;
            nameDrink.text = "";//然後把輸入格改回去空的..
        }
    }

    

    /// <summary>
    /// The lists go into DrinkData by reference and JsonUtility serializes them at once. The
    /// records are first turned into a JSON string by Newtonsoft and stored in objectWhat, so
    /// loading must decode twice.
    /// </summary>
    public void saveRecipe1(){
        DrinkData Data = new DrinkData();
        Data.drinkWhat = Drink;
        Data.iceWhat = Ice;
        Data.sugarWhat = Sugar;
        Data.cupWhat = Cup;
        Data.teaWhat = Tea;
        Data.refrWhat = Refr;
        Data.materialWhat = Material;
        Data.objectWhat = JsonConvert.SerializeObject(DrinkDic);
        Debug.Log(Data.objectWhat);
        PlayerPrefs.SetString("Recipe1", JsonUtility.ToJson(Data));
    }
    
    public void LoadRecipe1(){
        // When the slot parses to null, the lists are reset to defaults and saved to the slot, and
        // the method calls itself once. That inner call finds data and loads it, and the outer
        // call then loads the same slot again.
        if(JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe1")) == null){
            ReAll();
            saveRecipe1();
            LoadRecipe1();
        }
        DrinkData _Data = JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe1"));
        // Assignment replaces the static lists with the decoded ones, so the list objects ReAll
        // filled are no longer the ones in use.
        Drink = _Data.drinkWhat;
        Ice = _Data.iceWhat;
        Sugar = _Data.sugarWhat;
        Cup = _Data.cupWhat;
        Tea = _Data.teaWhat;
        Refr = _Data.refrWhat;
        Material = _Data.materialWhat;
        DrinkDic = JsonConvert.DeserializeObject<List<DrinkRec>>(_Data.objectWhat);
        // Loading a slot for editing leaves practice mode.
        IntiScreen.practice = false;
    }

    /// <summary>
    /// Same as saveRecipe1 for key "Recipe2", without the log line.
    /// </summary>
    public void saveRecipe2(){
        DrinkData Data = new DrinkData();
        Data.drinkWhat = Drink;
        Data.iceWhat = Ice;
        Data.sugarWhat = Sugar;
        Data.cupWhat = Cup;
        Data.teaWhat = Tea;
        Data.refrWhat = Refr;
        Data.materialWhat = Material;
        Data.objectWhat = JsonConvert.SerializeObject(DrinkDic);
        PlayerPrefs.SetString("Recipe2", JsonUtility.ToJson(Data));
    }
    
    /// <summary>
    /// Same steps as LoadRecipe1 for key "Recipe2".
    /// </summary>
    public void LoadRecipe2(){
        if(JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe2")) == null){
            ReAll();
            saveRecipe2();
            LoadRecipe2();
        }
        DrinkData _Data = JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe2"));
        Drink = _Data.drinkWhat;
        Ice = _Data.iceWhat;
        Sugar = _Data.sugarWhat;
        Cup = _Data.cupWhat;
        Tea = _Data.teaWhat;
        Refr = _Data.refrWhat;
        Material = _Data.materialWhat;
        DrinkDic = JsonConvert.DeserializeObject<List<DrinkRec>>(_Data.objectWhat);
        IntiScreen.practice = false;
    }

    /// <summary>
    /// Same as saveRecipe2 for key "Recipe3".
    /// </summary>
    public void saveRecipe3(){
        DrinkData Data = new DrinkData();
        Data.drinkWhat = Drink;
        Data.iceWhat = Ice;
        Data.sugarWhat = Sugar;
        Data.cupWhat = Cup;
        Data.teaWhat = Tea;
        Data.refrWhat = Refr;
        Data.materialWhat = Material;
        Data.objectWhat = JsonConvert.SerializeObject(DrinkDic);
        PlayerPrefs.SetString("Recipe3", JsonUtility.ToJson(Data));
    }
    
    /// <summary>
    /// Same steps as LoadRecipe1 for key "Recipe3".
    /// </summary>
    public void LoadRecipe3(){
        if(JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe3")) == null){
            ReAll();
            saveRecipe3();
            LoadRecipe3();
        }
        DrinkData _Data = JsonUtility.FromJson<DrinkData>(PlayerPrefs.GetString("Recipe3"));
        Drink = _Data.drinkWhat;
        Ice = _Data.iceWhat;
        Sugar = _Data.sugarWhat;
        Cup = _Data.cupWhat;
        Tea = _Data.teaWhat;
        Refr = _Data.refrWhat;
        Material = _Data.materialWhat;
        DrinkDic = JsonConvert.DeserializeObject<List<DrinkRec>>(_Data.objectWhat);
        IntiScreen.practice = false;
    }

    public void AddIce()
    {
        // Names already in the list are ignored, so each list keeps unique entries.
        // RecipeManager.add then shows the new unit; a second add before that call overwrites the
        // pending name.
        if (nameIce.text != "" && !Ice.Contains(nameIce.text))//防止使用者輸入空的..
        {
            Ice.Add(nameIce.text);//把輸入的項目給加到列表裡面..
            RecipeManager.addNew = nameIce.text;
            RecipeManager.addBool = true;
            nameIce.text = "";//然後把輸入格改回去空的..
        }
    }

    public void AddSugar()
    {
        if (nameSugar.text != "" && !Sugar.Contains(nameSugar.text))//防止使用者輸入空的..
        {
            Sugar.Add(nameSugar.text);//把輸入的項目給加到列表裡面..
            RecipeManager.addNew = nameSugar.text;
            RecipeManager.addBool = true;
            nameSugar.text = "";//然後把輸入格改回去空的..
        }
    }

    public void AddCup()
    {
        if (nameCup.text != "" && !Cup.Contains(nameCup.text))//防止使用者輸入空的..
        {
            Cup.Add(nameCup.text);//把輸入的項目給加到列表裡面..
            RecipeManager.addNew = nameCup.text;
            RecipeManager.addBool = true;
            nameCup.text = "";//然後把輸入格改回去空的..
        }
    }

    public void AddTea()
    {

        if (nameTea.text != "" && !Tea.Contains(nameTea.text))//防止使用者輸入空的..
        {
            Tea.Add(nameTea.text);//把輸入的項目給加到列表裡面..
            RecipeManager.addNew = nameTea.text;
            RecipeManager.addBool = true;
            nameTea.text = "";//然後把輸入格改回去空的..
        }
    }

    public void AddRefr()
    {
        if (nameRefr.text != "" && !Refr.Contains(nameRefr.text))//防止使用者輸入空的..
        {
            Refr.Add(nameRefr.text);//把輸入的項目給加到列表裡面..
            RecipeManager.addNew = nameRefr.text;
            RecipeManager.addBool = true;
            nameRefr.text = "";//然後把輸入格改回去空的..
        }
    }

    public void AddMaterial()
    {
        if (nameMaterial.text != "" && !Material.Contains(nameMaterial.text))//防止使用者輸入空的..
        {
            Material.Add(nameMaterial.text);//把輸入的項目給加到列表裡面..
            RecipeManager.addNew = nameMaterial.text;
            RecipeManager.addBool = true;
            nameMaterial.text = "";//然後把輸入格改回去空的..
        }
    }
    /// <summary>
    /// Empties the drink names and records and refills each ingredient list in place, keeping the
    /// same list objects. LoadRecipeN calls it before saving a fresh slot, so a new slot starts
    /// with these defaults and no drinks.
    /// </summary>
    public void ReAll()
    {
        DrinkDic.Clear();
        Drink.Clear();
        Ice.Clear();
        Ice.AddRange(new string[] { "正常冰", "少冰", "微冰", "去冰"});//把輸入的項目給加到列表裡面..
        Sugar.Clear();
        Sugar.AddRange(new string[] { "蜂蜜正常糖", "蜂蜜少糖", "蜂蜜半糖", "蜂蜜無糖","黑糖正常糖", "黑糖少糖", "黑糖半糖", "黑糖無糖","蔗糖正常糖", "蔗糖少糖", "蔗糖半糖", "蔗糖無糖"});//把輸入的項目給加到列表裡面..
        Tea.Clear();
        Tea.AddRange(new string[] { "紅茶", "綠茶", "青茶", "烏龍茶", "RO水" });//把輸入的項目給加到列表裡面..
        Refr.Clear();
        Refr.AddRange(new string[] { "X", "蘋果", "葡萄", "楊桃", "草莓", "鮮奶", "番茄", "西瓜", "柳橙", "甘蔗", "百香果", "奶精" });//把輸入的項目給加到列表裡面..
        Cup.Clear();
        Cup.AddRange(new string[] { "紙杯", "塑膠杯"});//把輸入的項目給加到列表裡面..
        Material.Clear();
        Material.AddRange(new string[] { "X", "珍珠", "粉圓", "粉角", "粉粿", "布丁", "仙草凍", "芋頭", "椰果" });//把輸入的項目給加到列表裡面..
    }
    
    /// <summary>
    /// Chooses the slot that GameLoad.Start will read in the play scene, and leaves practice mode.
    /// </summary>
    public void Load1(){
        IntiScreen.GameLoadRecipe = 1;
        IntiScreen.practice = false;
    }

    /// <summary>
    /// Same as Load1 for slot 2.
    /// </summary>
    public void Load2(){
        IntiScreen.GameLoadRecipe = 2;
        IntiScreen.practice = false;
    }

    /// <summary>
    /// Same as Load1 for slot 3.
    /// </summary>
    public void Load3(){
        IntiScreen.GameLoadRecipe = 3;
        IntiScreen.practice = false;
    }

    /// <summary>
    /// Returns the ToString text of the first Toggle that is on, or "" when none is on or the group
    /// has no toggles.
    /// </summary>
    private string getToggle(ToggleGroup group)
    {
        Toggle[] toggles = group.GetComponentsInChildren<Toggle>();
        string output = "";
        foreach (Toggle toggle in toggles)
        {
            if (toggle.isOn)
            {
                output = toggle?.ToString() ?? "";
                break;
            }
        }
        return output;
    }
}
