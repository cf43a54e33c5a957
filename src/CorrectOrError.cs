using UnityEngine;

public class CorrectOrError : MonoBehaviour
{
    /// <summary>
    /// Static, so the Inspector cannot assign these clips.
    /// </summary>
    public static AudioClip drinkCorrect;
    public static AudioClip drinkError;

    /// <summary>
    /// Set only in Start, so the static check methods need that to have run.
    /// </summary>
    public static AudioSource checkSound;

    // Start is called before the first frame update
    void Start()
    {
        //取得checkSound
        checkSound = GetComponent<AudioSource>();
    }

    //配方正確的情況
    public static void YesCorrect()
    {
        //將配方正確的音樂檔放入checkSound.clip
        checkSound.clip = drinkCorrect;
        //撥放一次配方正確的音樂檔
        checkSound.PlayOneShot(drinkCorrect);
    }

    //配方錯誤的情況
    public static void NoCorrect()
    {
        //將配方錯誤的音樂檔放入checkSound.clip
        checkSound.clip = drinkError;
        //撥放一次配方錯誤的音樂檔
        checkSound.PlayOneShot(drinkError);
    }
}
