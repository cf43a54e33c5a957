/*
 * Counts down the round length set in TimeSet one second at a time, updating the mm:ss text and
 * the static m_seconds, then ends the round: shows the game-over object, saves the round through
 * GameReporter and stops time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class TimeUp : MonoBehaviour
{
    private int m_min;
    private int m_sec;
    public Text m_timer;
    public GameObject m_gameOver;// 遊戲結束時顯示的物件
    public AudioSource clock;
    public static int m_seconds;

    // Start is called before the first frame update
    void Start()
    {
        // Seconds above 59 carry into the minutes, so 0:90 shows as 01:30.
        m_min=TimeSet.set_min+TimeSet.set_sec/60;
        m_sec=TimeSet.set_sec%60;
        StartCoroutine("Countdown");
        
    }
    IEnumerator Countdown()
    {
        m_timer.text = string.Format("{0}:{1}", m_min.ToString("00"),m_sec.ToString("00"));
        m_seconds=m_min*60+m_sec;
        // WaitForSeconds uses scaled time, so the countdown halts while the game is paused at
        // timeScale 0.
        while (m_seconds > 0)
        {
                //設定等待1 秒後會執行，而括弧裡面的"秒數"就是設定等待的秒數
            yield return new WaitForSeconds(1);
            clock.Play();
            m_seconds--;
            m_sec--;
            if((m_sec < 0) && (m_min > 0)){
                m_min--;
                m_sec = 59;}
            else if((m_sec < 0) && (m_min == 0)){
                // The display never shows a negative second.
                m_sec = 0;    
            }
            m_timer.text = string.Format("{0}:{1}", m_min.ToString("00"),m_sec.ToString("00"));
        }
        // A zero-length round still waits one second before ending.
        yield return new WaitForSeconds(1);
        m_gameOver.SetActive(true);
        GameReporter.AddMistakeReportToList();
        GameReporter.AddMistakeListToJson();
        // Stopped time is what GamePause and RandomDrink.checkDrink test to refuse further input.
        Time.timeScale = 0f;
    }
    
}
