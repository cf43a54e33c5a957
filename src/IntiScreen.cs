/*
 * Resets shared static state on startup: the practice flag off, GameLoadRecipe to zero and
 * NoLoadError's reminder on. It then counts down one second and loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntiScreen : MonoBehaviour
{
    public static int GameLoadRecipe;
    public static bool practice;   //判斷是否為故事練習

    private void Start()
    {
        practice = false;   //初始給false

        GameLoadRecipe = 0;     //初始化讀取配方為0(沒有讀取)

        NoLoadError.NoLoadRecipe = true;   //設定忘記配方錯誤訊息顯示true
    }

    private float time = 1f;    //讀取畫面秒數

    private void Update()
    {
        time -= Time.deltaTime;

        if (time <= 0)
        {
            SceneManager.LoadScene("Screen_Title");     //1秒後切換場景，進入遊戲頁面
        }
    }
}
