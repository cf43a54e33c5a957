/*
 * Keeps this object and its components alive across scene loads.
 */
using UnityEngine;

public class TitleSound : MonoBehaviour
{
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
