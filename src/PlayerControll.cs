/*
 * Lets the player open a machine's panel by standing in its trigger and pressing Space, and
 * freezes movement while a panel is open. OnTriggerStay2D maps the touched object's name to a
 * short key in tempMachine; Update uses that key to show the matching panel and, for machines that
 * fill the drink, sets BagManager.nowMachine to the label nowDrink.WriteNow switches on.
 * reCannotMove hides every panel, clears that label and resets the cashier prompt. CannotMove is
 * static, so PlayerMove and RandomDrink read and reset the same flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerControll : MonoBehaviour
{
    public static bool CannotMove;
    public Collider2D player;
    private bool machineTrigger;
    private string tempMachine;
    public GameObject ui;
    public GameObject chingTea,trash,greenTea,redTea,wooTea,RO,hotMachine,ice,material,sugar,cup,cashier;
    public Text cashierText;
    public GameObject coldMachine;
    public GameObject tooMuchMaterial;
    void Start()
    {
        CannotMove=false;
        // Restores normal time at scene start, since a finished round leaves timeScale at 0.
        Time.timeScale = 1f;
        machineTrigger=false;
        // "X" is the no-machine key and matches no branch in Update.
        tempMachine="X";
    }

    // Update is called once per frame
    void Update()
    {
        // While a panel is open CannotMove is true, so Space is ignored until reCannotMove clears
        // it.
        if(CannotMove==false){
            if(Input.GetKeyDown(KeyCode.Space)){
                if(machineTrigger){
                    // The four tea panels, the trash and the cashier leave BagManager.nowMachine
                    // as it was.
                    if(tempMachine=="chingTea"){
                        chingTea.SetActive(true);
                    }else if(tempMachine=="trash"){
                         trash.SetActive(true);
                    }else if(tempMachine=="greenTea"){
                         greenTea.SetActive(true);
                     }else if(tempMachine=="redTea"){
                         redTea.SetActive(true);
                     }else if(tempMachine=="wooTea"){
                         wooTea.SetActive(true);
                     }else if(tempMachine=="RO"){
                        RO.SetActive(true);
                        BagManager.nowMachine="RO";
                     }else if(tempMachine=="hotMachine"){
                        hotMachine.SetActive(true);
                        BagManager.nowMachine="蒸汽機";
                     }else if(tempMachine=="ice"){
                        ice.SetActive(true);
                        BagManager.nowMachine="冰塊";
                     }else if(tempMachine=="material"){
                        material.SetActive(true);
                        BagManager.nowMachine="加料";
                     }else if(tempMachine=="sugar"){
                        sugar.SetActive(true);
                        BagManager.nowMachine="糖度";
                     }else if(tempMachine=="cup"){
                        cup.SetActive(true);
                        BagManager.nowMachine="杯子";
                     }else if(tempMachine=="coldMachine"){
                        coldMachine.SetActive(true);
                        BagManager.nowMachine="冰箱";
                     }else if(tempMachine=="cashier"){
                        cashier.SetActive(true);
                     }
                     CannotMove=true;
                }
            }
        }
    }
    private void OnTriggerStay2D(Collider2D other) {
        // Any trigger sets machineTrigger; an object whose name is not listed leaves tempMachine
        // at its last value.
        machineTrigger=true;
        if(other.gameObject.name=="青茶"){
            tempMachine="chingTea";
        }else if(other.gameObject.name=="垃圾桶"){
            tempMachine="trash";
        }else if(other.gameObject.name=="綠茶"){
            tempMachine="greenTea";
         }else if(other.gameObject.name=="紅茶"){
            tempMachine="redTea";
         }else if(other.gameObject.name=="烏龍茶"){
            tempMachine="wooTea";
         }else if(other.gameObject.name=="RO水"){
             tempMachine="RO";
          }else if(other.gameObject.name=="蒸汽機"){
              tempMachine="hotMachine";
          }else if(other.gameObject.name=="冰塊"){
              tempMachine="ice";
          }else if(other.gameObject.name=="加料桌"){
              tempMachine="material";
          }else if(other.gameObject.name=="糖"){
              tempMachine="sugar";
          }else if(other.gameObject.name=="杯子"){
              tempMachine="cup";
          }else if(other.gameObject.name=="冰箱"){
              tempMachine="coldMachine";
          }else if(other.gameObject.name=="收銀"){
              tempMachine="cashier";
          }
        
    }
    private void OnTriggerExit2D(Collider2D other) {
        // Leaving any trigger clears the key even if another trigger still overlaps, until that
        // trigger's next OnTriggerStay2D sets it again.
        tempMachine="X";
        machineTrigger=false;
    }

    public void reCannotMove(){
        CannotMove=false;
        chingTea.SetActive(false);
        trash.SetActive(false);
        greenTea.SetActive(false);
        redTea.SetActive(false);
        wooTea.SetActive(false);
        RO.SetActive(false);
        hotMachine.SetActive(false);
        ice.SetActive(false);
        material.SetActive(false);
        sugar.SetActive(false);
        cup.SetActive(false);
        coldMachine.SetActive(false);
        cashier.SetActive(false);
        tooMuchMaterial.SetActive(false);
        // An empty nowMachine makes nowDrink.WriteNow ignore clicks until a machine panel sets it
        // again.
        BagManager.nowMachine="";
        cashierText.text="是否繳交飲料?";
    }
    
}
