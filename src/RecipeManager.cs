/*
 * Builds one ingredient form's list of units and handles its add and delete buttons. Start picks
 * the MainFactory list from the key ActiveManager put in nowSet and clones one unit per entry
 * under BagNode. add shows the name a MainFactory Add method left in addNew. delete toggles
 * BagUnit delete mode, and ActiveManager.Update applies the resulting removals to the list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RecipeManager : MonoBehaviour
{
    public static string nowSet = "";
    public BagUnit CloneUnit;
    public Transform BagNode;
    GameObject but;
    Text te;
    public Text removeTip;

    public static string addNew = "";
    public static bool addBool = false;

    private void Start()
    {
        Debug.Log(nowSet);
        // Only the six ingredient keys are handled; the drink key or an empty nowSet creates
        // nothing, leaving the drink form to Adddrink.
        if(nowSet == "冰箱")
        {
            Debug.Log(nowSet);
            foreach (string element in MainFactory.Refr) // contain the range
            {
                Debug.Log(element);
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        }
        else if(nowSet == "RO")
        {
            foreach (string element in MainFactory.Tea) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        }
        else if(nowSet == "冰塊")
        {
            foreach (string element in MainFactory.Ice) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        }
        else if(nowSet == "加料")
        {
            foreach (string element in MainFactory.Material) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        }
        else if(nowSet == "糖度")
        {
            foreach (string element in MainFactory.Sugar) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        }
        else if(nowSet == "杯子")
        {
            foreach (string element in MainFactory.Cup) // contain the range
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, BagNode);
                clone.TxUnit.text = element;
            }
        }

    }

    private void Update()
    {
        // Blanks the prompt whenever delete mode is off, including after BagUnit.OnMouseDown ends
        // it following one removal.
        if(BagUnit.delete == false)
        {
            removeTip.text = "";
        }
    }
    public void add()
    {
        // addBool guards against a press with nothing pending, and clearing both afterwards gives
        // each added name exactly one unit.
        if(addBool)
        {
            BagUnit clone;
            clone = Instantiate(CloneUnit, BagNode);
            clone.TxUnit.text = addNew;
            addNew = "";
            addBool = false;
        }
    }

    public void delete()
    {
        BagUnit.delete = !BagUnit.delete;
        if(BagUnit.delete)
        {
            removeTip.text = "請選擇要刪除品項!";
        }
    }

    public void debug()
    {

        // Needs a selected UI object with a Text on its first child; with nothing selected,
        // currentSelectedGameObject is null and this throws.
        Debug.Log(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild(0).GetComponent<Text>().text); 
    }
        

}
