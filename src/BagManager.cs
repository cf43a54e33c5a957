/*
 * Builds the play scene's ingredient bag from whichever GameLoad list matches nowMachine, placing
 * one BagUnit clone under BagNode per entry. The keys match those ActiveManager puts in
 * RecipeManager.nowSet, plus one extra key mapped to HotLoad, which GameLoad.Refresh fills from
 * the ice list. Start runs once per component, so changing nowMachine afterwards does not rebuild
 * the bag.
 */
using UnityEngine;

public class BagManager : MonoBehaviour
{
    /// <summary>
    /// Must be set before this component starts; an empty or unmatched value creates no units.
    /// </summary>
    public static string nowMachine = "";
    public BagUnit CloneUnit;
    public Transform BagNode;

    private void Start() {
        if(nowMachine == "冰箱"){
            // These lists hold whatever GameLoad last loaded and are empty before any load.
            // GameLoad.Refresh has already dropped the "X" entries and the four fixed teas from
            // them.
            foreach (string element in GameLoad.RefrLoad) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        
        }
        else if(nowMachine == "RO"){
            foreach (string element in GameLoad.TeaLoad) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        
        }
        else if(nowMachine == "蒸汽機"){
            foreach (string element in GameLoad.HotLoad) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        
        }
        else if(nowMachine == "冰塊"){
            foreach (string element in GameLoad.IceLoad) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        
        }
        else if(nowMachine == "加料"){
            foreach (string element in GameLoad.MaterialLoad) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        
        }
        else if(nowMachine == "糖度"){
            foreach (string element in GameLoad.SugarLoad) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        
        }
        else if(nowMachine == "杯子"){
            foreach (string element in GameLoad.CupLoad) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        
        }
    }
}
