/*
 * Rewrites a label every frame from the static NoLoadRecipe flag: a reminder while it is true,
 * otherwise the loaded recipe number. IntiScreen sets the flag and IsLoadRecipe clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoLoadError : MonoBehaviour
{
    public static bool NoLoadRecipe;    //判斷是否有讀取配方，給的值為true

    public Text NoLoadText;     //顯示忘記讀取錯誤訊息
    private void Update()
    {
        //當忘記讀取配方界面進行遊戲時，顯示此訊息
        if (NoLoadRecipe)
        {
            NoLoadText.text = "請記得先讀取配方在開始遊戲!";
        }
        else
        {
            //讀取配方後計速有顯示讀取原料的配方
            NoLoadText.text = "已讀取配方" + IntiScreen.GameLoadRecipe.ToString();
        }
    }

    //讀取配方標籤圖片按法函數
    public void IsLoadRecipe()
    {
        NoLoadRecipe = false;   //給讀取配方設定為false
    }
}
