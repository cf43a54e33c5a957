/*
 * Holds the drink being made in static fields that RandomDrink.checkAll compares with the order,
 * and shows them every frame. WriteNow reads the clicked button's child Text and stores it in the
 * field chosen by BagManager.nowMachine; toppings go through Material, which appends at most two.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class nowDrink : MonoBehaviour
{
    public Text currentDrink;
    public static string drink;
    public static string sugar;
    public static string ice;
    public static string cup;
    public static string tea;
    public static string material;
    public static string refr;
    static int countMaterial;
    // Start is called before the first frame update
    void Start()
    {
        countMaterial=0;
        currentDrink.text="";
        drink="";
        sugar="";
        ice="";
        cup="";
        tea="";
        material="";
        refr="";
        clearDrink();
    }
     void Update()
    {
        currentDrink.text="\n\t飲品:\n\t"+RandomDrink.Rdrink+"\n\t甜度:\n\t"+sugar+"\n\t冰塊:\n\t"+ice+"\n\t杯子:\n\t"+cup+"\n\t茶類:\n\t"+tea+"\n\t加料:\n\t"+material+"\n\t冰箱物:\n\t"+refr;
    }
    public void WriteNow(){           
        string temp = EventSystem.current.currentSelectedGameObject.transform.GetChild (0).GetComponent<Text> ().text;
        if(BagManager.nowMachine=="冰箱"){
            refr=temp;
        }else if(BagManager.nowMachine=="RO"){
            tea=temp;
        }else if(BagManager.nowMachine=="蒸汽機"){
            // The steam machine and the ice machine both write ice, so a later choice from either
            // replaces the earlier one.
            ice=temp;
        }else if(BagManager.nowMachine=="冰塊"){
            ice=temp;
        }else if(BagManager.nowMachine=="加料"){
            Material(); 
        }else if(BagManager.nowMachine=="糖度"){
            sugar=temp;
        }else if(BagManager.nowMachine=="杯子"){
            cup=temp;
        }
    }
    public void Tea(){
        // Stores the clicked object's own name, not its child's text.
        tea=EventSystem.current.currentSelectedGameObject.name;
    }
    public void Material(){
        string temp = EventSystem.current.currentSelectedGameObject.transform.GetChild (0).GetComponent<Text> ().text;
        // After two toppings further clicks are ignored until clearDrink resets the count; each
        // pick ends in a space, as in "A B ".
        if(countMaterial!=2){
            countMaterial++;
            material+=temp+" ";
        }
    }
    
    public static void clearDrink(){
        drink="";
        sugar="";
        ice="";
        cup="";
        tea="";
        material="";
        refr="";
        countMaterial=0;
    }
 
    
}
