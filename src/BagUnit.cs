using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A clickable item button. Its first child's Text holds the item name. The static delete and
/// deleteList fields let it talk to ActiveManager.
/// </summary>
public class BagUnit : MonoBehaviour
{
    public Text TxUnit;
    public static bool delete = false;
    public static string deleteList;

    public void OnMouseDown()
    {
        // In delete mode, a unit tagged "remove" can be deleted unless it is one of the four base
        // teas. After one deletion, delete mode turns off.
        if((this.gameObject.tag == "remove") && (delete == true) && (this.gameObject.transform.GetChild(0).GetComponent<Text>().text != "紅茶") && (this.gameObject.transform.GetChild(0).GetComponent<Text>().text != "綠茶") && (this.gameObject.transform.GetChild(0).GetComponent<Text>().text != "青茶") && (this.gameObject.transform.GetChild(0).GetComponent<Text>().text != "烏龍茶"))  
        {
            // ActiveManager.Update takes this name out of the open list on the next frame.
            deleteList = this.gameObject.transform.GetChild(0).GetComponent<Text>().text;
            Destroy(this.gameObject);
            delete = false;
        }
    }

    public void Choosed()
    {
        
        this.transform.parent.parent.parent.GetComponent<Text>().text = this.transform.GetChild(0).GetComponent<Text>().text;
    }

    public void GetString(){
        HistoryManager.thisString = this.transform.GetChild(0).GetComponent<Text>().text;
        // The slot digit is read two characters after the last "譜", so one in the trainee's name
        // is passed over. For example, if "譜" is at index 3, the digit is at index 5 and '2' - '0'
        // gives 2. The code throws if "譜" is missing or the text is too short. A non-digit
        // character gives a value outside 0-9.
        var recipeHere = HistoryManager.thisString.LastIndexOf("譜") + 2;
        HistoryManager.nowRecipe = HistoryManager.thisString[recipeHere] - '0';
        Debug.Log(HistoryManager.nowRecipe);
    }
}
