/*
 * Closes the application when GameQuit is called.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public void GameQuit()
    {
        Application.Quit();
    }
}
