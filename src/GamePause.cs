/*
 * Toggles a pause window with the P key by stopping and restarting Time.timeScale; the paused flag
 * decides whether the next press calls PauseGame or StartGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePause : MonoBehaviour
{
    public Button PauseButton;
    public GameObject PauseWindow;
    bool paused;
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P) && !paused){
            PauseGame();
        }
        else if (Input.GetKeyDown(KeyCode.P) && paused)
        {
            StartGame();
        }
        // Any other code that sets time back to 1 also clears the flag, so the next P press pauses
        // rather than resumes.
        if(Time.timeScale == 1){
            paused = false;
        }
    }
     public void PauseGame()
     {
         // With no window assigned, or once the round is over and time stopped, P does nothing.
         if (PauseWindow != null && Time.timeScale != 0)
         {
             PauseWindow.SetActive(true);
             Time.timeScale = 0f;
             paused = true;
         }
    }
    
    public void StartGame()
    {
        if (PauseWindow != null)
        {
            PauseWindow.SetActive(false);
            Time.timeScale = 1f;
            paused = false;
        }
    }
}
