/*
 * Lists every saved round as one text row under PlayerBagNode when the scene starts, and offers
 * buttons to show or hide ContentForm and to erase all saved rounds. nowRecipe is a shared slot
 * number that HistoryDrinkManager.LoadPracticeRecipe reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.UI;
using Newtonsoft.Json;

public class HistoryManager : MonoBehaviour
{
    public BagUnit PlayerUnit;
    public Transform PlayerBagNode;
    public static List<PlayerData> PlayerDataList=new List<PlayerData>();
    public static int nowRecipe;
    // Start is called before the first frame update
    void Start()
    {
        // With no saved key no rows are shown, and the static PlayerDataList keeps whatever it
        // held before.
        if(JsonUtility.FromJson<PlayerList>(PlayerPrefs.GetString("playerlist"))!=null){
            PlayerDataList = JsonConvert.DeserializeObject<List<PlayerData>>(JsonUtility.FromJson<PlayerList>(PlayerPrefs.GetString("playerlist")).playerdata);
            foreach(PlayerData i in PlayerDataList)
            {
                string tempstring="  使用者:"+i.PlayerName+"  使用食譜:"+i.PlayerRecipe+"  時間(總秒數):"+i.PlayerTime+"  正確:"+i.PlayerCorrect+"  錯誤:"+i.PlayerMistake;
                var bag= Instantiate(PlayerUnit,PlayerBagNode);
                bag.TxUnit.text=tempstring;
            } 
            
        }
       
    }
    public GameObject ContentForm;
    public static string thisString;
    public void DeletePlayerFile(){
        // Only the stored key is removed; the static PlayerDataList fields keep their rows until
        // their owners reload them.
        PlayerPrefs.DeleteKey("playerlist");    
        SceneManager.LoadScene("Screen_Report");
    }
    public void ActiveForm()
    {
        ContentForm.SetActive(true);

    }
    public void CloseForm()
    {
        ContentForm.SetActive(false);    
    } 


}
