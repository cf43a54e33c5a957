using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// P toggles pause.
/// </summary>
public class GamePause : MonoBehaviour
{
    public Button PauseButton;
    public GameObject PauseWindow;
    bool pas;
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P) && !pas){
            PauseGame();
        }
        else if (Input.GetKeyDown(KeyCode.P) && pas)
        {
            StartGame();
        }
        // Resyncs the flag when other code sets timeScale back to 1.
        if(Time.timeScale == 1){
            pas = false;
        }
    }
     public void PauseGame()
     {
         // With no window assigned, or once the round is over and time stopped, P does nothing.
         if (PauseWindow != null && Time.timeScale != 0)
         {
             PauseWindow.SetActive(true);
             Time.timeScale = 0f;
             pas = true;
         }
    }
    
    public void StartGame()
    {
        if (PauseWindow != null)
        {
            PauseWindow.SetActive(false);
            Time.timeScale = 1f;
            pas = false;
        }
    }
}
