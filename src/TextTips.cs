/*
 * Shows a one-second prompt naming any Machine the object enters, and hides it on entering
 * background. It also stays hidden while the game is paused with timeScale zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTips : MonoBehaviour
{
    public Text Screen_Text;
    public GameObject EnterDialog;

    private void Update()
    {
        if(Time.timeScale == 0)
        {
            closeDialog();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Machine")
        {
            // Cancels a pending close, so entering another machine restarts the one-second timer.
            CancelInvoke();
            EnterDialog.SetActive(true);

            Screen_Text.text = "請點擊空白鍵使用 " + other.name;

            Invoke("closeDialog", 1f);




        } else if (other.gameObject.tag  == "background")
        {
            EnterDialog.SetActive(false);
        }
    }

    private void closeDialog()
    {
        EnterDialog.SetActive(false);
    }
}
