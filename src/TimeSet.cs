/*
 * Lets the player set the round length in minutes and seconds, kept in static fields that TimeUp
 * reads; the default is one minute.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeSet : MonoBehaviour
{
    public static int set_min=1;
    public static int set_sec=0;
    public Text show_Min,show_Sec;
    public InputField Input_Min,Input_Sec;

    void Start()
    {
        
        show_Min.text=set_min.ToString();
        show_Sec.text=set_sec.ToString();
    }

    void Update()
    {
        // Shows a zero second count as 00 instead of 0.
        if(set_sec == 0){
            show_Sec.text="00";
        }
    }
    public void getMinAndSec(){
        // An empty box counts as 0, so two empty boxes set a zero-length round; text that is not a
        // whole number makes int.Parse throw.
        if(  (Input_Min.text=="") && (Input_Sec.text=="") ){
            set_min=0;
            set_sec=0;
        }else if( (Input_Min.text=="") && (Input_Sec.text!="") ){
            set_min=0;
            set_sec = int.Parse(Input_Sec.text);
        }else if( (Input_Min.text!="") && (Input_Sec.text=="") ){
            set_min = int.Parse(Input_Min.text);
            set_sec=0;
        }else{
            set_min = int.Parse(Input_Min.text);
            set_sec = int.Parse(Input_Sec.text);
        }        
        show_Min.text=set_min.ToString();
        show_Sec.text=set_sec.ToString();
        Input_Min.text="";
        Input_Sec.text="";
    } 
}
