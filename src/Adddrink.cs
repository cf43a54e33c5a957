/*
 * Fills the drink form with units for every tea, fridge item, material, cup and saved drink, and
 * keeps its delete prompt in step with BagUnit delete mode. New drinks arrive through the static
 * addNew and addBool pair that MainFactory.AddDrink fills; add places one unit for the pending
 * name and clears the pair.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Adddrink : MonoBehaviour
{
    public GameObject drinkForm;
    public BagUnit CloneUnit;
    public BagUnit DrinkUnit;
    public Transform teaBagNode;
    public Transform refrBagNode;
    public Transform materialBagNode;
    public Transform cupBagNode;
    public Transform drinkBagNode;
    public Text removeTip;

    public static string addNew = "";
    public static bool addBool = false;

    private void Start()
    {
        // The fill runs only when ActiveManager.ActiveDrinkForm set this key; any other nowSet
        // value leaves all five nodes empty.
        if(RecipeManager.nowSet == "飲料")
        {
            foreach (string element in MainFactory.Tea)
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, teaBagNode);
                clone.TxUnit.text = element;
            }
            foreach (string element in MainFactory.Refr)
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, refrBagNode);
                clone.TxUnit.text = element;
            }
            foreach (string element in MainFactory.Material)
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, materialBagNode);
                clone.TxUnit.text = element;
            }
            foreach (string element in MainFactory.Cup)
            {
                BagUnit clone;
                clone = Instantiate(CloneUnit, cupBagNode);
                clone.TxUnit.text = element;
            }
            foreach (string element in MainFactory.Drink)
            {
                BagUnit clone;
                // Saved drinks use the DrinkUnit prefab, while the ingredient lists use CloneUnit.
                clone = Instantiate(DrinkUnit, drinkBagNode);
                clone.TxUnit.text = element;
            }
        }
    }

    private void Update()
    {
        if(BagUnit.delete == false)
        {
            removeTip.text = "";
        }
    }

    public void add()
    {
        if(addBool)
        {
            BagUnit clone;
            clone = Instantiate(DrinkUnit, drinkBagNode);
            clone.TxUnit.text = addNew;
            addNew = "";
            addBool = false;
        }
    
    }

    public void delete()
    {
        // Each press flips delete mode. BagUnit.OnMouseDown also turns it off after one deletion,
        // and Update then blanks the prompt.
        BagUnit.delete = !BagUnit.delete;
        if(BagUnit.delete)
        {
            removeTip.text = "請選擇要刪除品項!";
        }
        
    }

}
