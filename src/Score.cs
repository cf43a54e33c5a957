/*
 * Holds the round's correct and mistake counts as statics and copies them into two Text fields
 * every frame; nothing here resets them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour
{
    public Text correctScroe;
    public Text mistakeScore;
    public static int correct_score ;
    public static int mistake_score ;
    
    // Update is called once per frame
    void Update()
    {
        
        correctScroe.text=correct_score.ToString();
        mistakeScore.text=mistake_score.ToString();
    }
}
