/*
 * Loads the scene whose name is in the Scene field whenever Change is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public string Scene;

    public void Change()
    {
        SceneManager.LoadScene(Scene);        
    }

}
