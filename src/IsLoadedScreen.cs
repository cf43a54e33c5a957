/*
 * Clears a message label at start, and on button press shows the recipe number currently held in
 * IntiScreen.GameLoadRecipe.
 */
using UnityEngine;
using UnityEngine.UI;

public class IsLoadedScreen : MonoBehaviour
{
    public Text LoadSuccessful;     //顯示訊息text
    
    private void Start()
    {
        LoadSuccessful.text = "";   //一開進入讀取頁面讀取成功文字為空白
    }

    private void Update()
    {

    }

    //按下按鈕後顯示訊息
    public void buttonClick()
    {
        LoadSuccessful.text = "已讀取配方" + IntiScreen.GameLoadRecipe.ToString();
    }
}
