/*
 * Picks a random order from the loaded recipes and checks the player's drink against it.
 * changeDrink chooses a recipe from GameLoad.DrinkDicLoad and derives a sugar level, ice level and
 * extra topping from GameLoad's option lists, storing them in static R fields that GameReporter
 * reads. checkDrink compares nowDrink's static fields with the order, updates Score, logs the
 * result through GameReporter and, on success, clears the drink, hides the cashier and starts a
 * new order.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RandomDrink : MonoBehaviour
{
    /// <summary>
    /// Keeps the sugar type chosen, since Rsugar holds only the level with the type removed.
    /// </summary>
    private string nowsugarCheck;
    public AudioClip drinkCorrect;
    public AudioClip drinkError;
    public AudioSource checkSound;
    public GameObject cachier; 
    public DrinkRec RandomDic=new DrinkRec();
    public static string Rdrink ;
    public static string Rsugar;
    public static string Rice;    
    public static string Rmaterial;
    public Text tipCheck,randomDrink;
    
    
    // Start is called before the first frame update
    void Start()
    {
        nowsugarCheck="";
        checkSound=GetComponent<AudioSource>();
        randomDrink.text="";
        // With no loaded drinks the scene returns to the title screen; with recipe slot 0 no order
        // is picked.
        if(GameLoad.DrinkLoad.Count<1){
            SceneManager.LoadScene("Screen_Title");
        }else{ 
            if (IntiScreen.GameLoadRecipe!=0){
             changeDrink();              
            }        
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     public void changeDrink(){
        RandomDic=GameLoad.DrinkDicLoad[UnityEngine.Random.Range(0, GameLoad.DrinkDicLoad.Count)];   
        Rdrink=RandomDic.drinksave;
        Rsugar=randomSugar(RandomDic.sugarsave);
        Rice=randomIce(RandomDic.icesave);
        Rmaterial=randomMaterial(RandomDic.materialsave);
        randomDrink.text="\n\t飲品:"+Rdrink+"\n\t甜度:"+Rsugar+"\n\t冰塊:"+Rice+"\n\t加料:"+Rmaterial;
    }
    string randomSugar(string sugar){
        List<string> templst=new List<string>();
        // Only entries starting with the two characters of the chosen type are candidates; the
        // type is then removed, so an entry made of type plus level leaves just the level.
        if(sugar=="蔗糖"){
            nowsugarCheck="蔗糖";
            foreach(string i in GameLoad.SugarLoad){
                if(i[0]=='蔗'&& i[1]=='糖'){
                    templst.Add(i);
                }
            }
        }else if(sugar=="黑糖"){
            nowsugarCheck="黑糖";
            foreach(string i in GameLoad.SugarLoad){
                if(i[0]=='黑'&& i[1]=='糖'){
                    templst.Add(i);
                }
            }
        }else if(sugar=="蜂蜜"){
            nowsugarCheck="蜂蜜";
            foreach(string i in GameLoad.SugarLoad){
                if(i[0]=='蜂'&& i[1]=='蜜'){
                    templst.Add(i);
                }
            }
        }
        sugar=templst[UnityEngine.Random.Range(0, templst.Count)];
        sugar=sugar.Replace("黑糖","");
        sugar=sugar.Replace("蔗糖","");
        sugar=sugar.Replace("蜂蜜","");
        return sugar;
    }
     string randomIce(string ice){
        List<string> templst=new List<string>();
        // For 冰飲 the result comes from IceLoad, for 熱飲 from HotLoad, and 冷熱皆可 draws from both
        // lists combined; any other value is returned unchanged.
        if(ice=="冰飲"){
            ice=GameLoad.IceLoad[UnityEngine.Random.Range(0, GameLoad.IceLoad.Count)];
        }else if(ice=="熱飲"){
            // With no "熱" or "溫" in the slot's ice list, the hot drink takes no ice.
            ice=GameLoad.HotLoad.Count>0 ? GameLoad.HotLoad[UnityEngine.Random.Range(0, GameLoad.HotLoad.Count)] : "";
        }else if(ice=="冷熱皆可"){
            templst.AddRange(GameLoad.IceLoad);
            templst.AddRange(GameLoad.HotLoad);
            ice=templst[UnityEngine.Random.Range(0, templst.Count)];
        }
        
        return ice;
    }
    string randomMaterial(string material){
        // Five empty strings weight the draw toward no extra topping: with three loaded toppings
        // the chance of none is 5 in 8.
        List<string> templst=new List<string>{"","","","",""};
        templst.AddRange(GameLoad.MaterialLoad);
        // List.Remove drops only the first "X", so one no-topping marker from MaterialLoad is
        // taken out.
        templst.Remove("X");
        return templst[UnityEngine.Random.Range(0, templst.Count)];
    }

    public void checkDrink(){
        // While paused, or once the round is over, time is stopped and no drink is checked.
        if(Time.timeScale == 0){
            return;
        }
        if(checkAll()){
            Score.correct_score++;
            GameReporter.AddCorrectDrink();
            nowDrink.clearDrink();
            cachier.SetActive(false);
            // Time is running here, as a stopped time returned above; this keeps it at normal speed.
            Time.timeScale = 1f;
            YesCorrect();
            changeDrink();
            PlayerControll.CannotMove=false;
        }else{
            Score.mistake_score++;
            tipCheck.text="飲品製作錯誤";
            GameReporter.AddMistakeDrink();
            // On a mistake the drink and the order stay as they are, so the player can fix and
            // resubmit; each attempt counts as a separate mistake.
            NoCorrect();
        }
    }
     public void reCheckText(){
        tipCheck.text="飲料完成?";
    }

    bool checkAll(){
        bool materialsMatch=false;
        string recipeMaterial="";
        if(RandomDic.materialsave=="X"){
            recipeMaterial="";
        }else{
            recipeMaterial=RandomDic.materialsave;
        }
        Debug.Log(Rmaterial+"and "+recipeMaterial);
        // The order's toppings are the random extra plus the recipe's own, with "X" meaning none;
        // the made drink must hold the same two in either order.
        string[] orderMaterials=new string[]{Rmaterial,recipeMaterial};  
        string[] madeMaterials=new string[]{"",""};   
        if(nowDrink.material!=""){
            // Material adds each pick with a trailing space, so "A B " splits to "A","B","" and "A
            // " to "A",""; an order {"", "A"} matches "A " through the swapped comparison.
            madeMaterials=nowDrink.material.Split (' ');
        }
        Debug.Log(orderMaterials[0]+"and- "+orderMaterials[1]);
        if((madeMaterials[0] == orderMaterials[0] && madeMaterials[1] == orderMaterials[1]) || (madeMaterials[0] == orderMaterials[1] && madeMaterials[1] == orderMaterials[0])){
            materialsMatch=true;
        }
        // Sugar is compared as type plus level, undoing the stripping in randomSugar.
        if(nowDrink.sugar!=nowsugarCheck+Rsugar){
            return false;
        }
        if(nowDrink.ice!=Rice){
            return false;
        }
        if(nowDrink.tea!=RandomDic.teasave){
            return false;
        }
        if(nowDrink.cup!=RandomDic.cupsave){
            return false;
        }
        // For the fridge item, "X" in the recipe requires none added; otherwise the added item
        // must match exactly.
        if(RandomDic.refrsave=="X" && nowDrink.refr!="") {return false;}
        if(RandomDic.refrsave!=nowDrink.refr && RandomDic.refrsave!="X"){
            return false;
        }
        if(materialsMatch==false){
            return false;
        }
        return true;
    }
    void YesCorrect(){
        checkSound.clip=drinkCorrect;
        checkSound.PlayOneShot(drinkCorrect);
    }
    void NoCorrect(){
        checkSound.clip=drinkError;
        checkSound.PlayOneShot(drinkError);
    }
    
}
