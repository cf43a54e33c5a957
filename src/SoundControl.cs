using UnityEngine;
using UnityEngine.UI;

public class SoundControl : MonoBehaviour
{
    //音量控制條
    public Slider newVolume;

    //取得圖示
    public Image muteImage;

    //取得音源
    private AudioSource audioSource;

    // Static, so the mute and the volume to restore outlast a visit to another scene.
    private static bool muteState;
    private static float preVolume;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GameObject.FindGameObjectWithTag("Sound").GetComponent<AudioSource>();
        if (muteState)
        {
            muteImage.sprite = Resources.Load<Sprite>("mute");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the source volume into the slider every frame, so changes made elsewhere show up.
        newVolume.value = audioSource.volume;
    }
    
    public void VolumeChanged()
    {
        // Moving the slider above zero while muted counts as unmuting.
        if(muteState && newVolume.value != 0)
        {
            muteImage.sprite = Resources.Load<Sprite>("unmute");
            muteState = false;
        }

        audioSource.volume = newVolume.value;
    }

    public void MuteClick()
    {
        muteState = !muteState;

        if (muteState)
        {
            // Saved so the next mute click can restore it.
            preVolume = audioSource.volume;
            audioSource.volume = 0;
            muteImage.sprite = Resources.Load<Sprite>("mute");
        }
        else
        {
            audioSource.volume = preVolume;
            muteImage.sprite = Resources.Load<Sprite>("unmute");
        }
    }

}
