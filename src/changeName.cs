/*
 * Copies a dropdown's chosen option into a label and into a button's GameObject name each time the
 * selection changes, through a listener that Start registers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class changeName : MonoBehaviour
{
    public Dropdown changeNow;
    public Button changedNow;
    public Text noNow;
    void Start()
    {
        changeNow.onValueChanged.AddListener((value) => { ChangedHappened(changeNow); });
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangedHappened(Dropdown sender)
    {   
        // The index is read from changeNow, not sender; when the listener calls this, both are the
        // same dropdown.
        noNow.text = sender.options[(changeNow.value)].text ?? "";
        changedNow.name = sender.options[(changeNow.value)].text ?? "";
    
    }
}
