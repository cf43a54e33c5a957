/*
 * Stores the typed name in a static field used for GameReporter's saved row, and empties the
 * current drink report.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerName : MonoBehaviour
{
    public static string Name;
    public InputField InputName;
    public void SetName(){
        Name= InputName.text;
        Debug.Log(Name);
        GameReporter.playerreport.Clear();
    }
}
