/*
 * Shows a blank status label at start, then replaces it with a fixed save or reset message when
 * the matching button handler runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveOrInt : MonoBehaviour
{
    public Text SaveOrIntText;  //顯示訊息text

    private void Start()
    {
        SaveOrIntText.text = "";    //初始的訊息為空白
    }

    private void Update()
    {

    }

    //存檔按鈕函式
    public void SaveText()
    {
        SaveOrIntText.text = "存檔成功";
    }

    //重置按鈕函式
    public void IntText()
    {
        SaveOrIntText.text = "初始化成功";
    }
}
