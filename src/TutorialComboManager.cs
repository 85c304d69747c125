/*
 * Counts consecutive successes in the tutorial, plays a rising sound for each one and draws the
 * count as up to three digit images beside a combo label. Other code calls AddCombo and ResetCombo
 * and reads the count through GetCurCombo, reaching this object through the static instance, which
 * Awake sets and OnDestroy clears. Update redraws the digits every frame from iCurCombo, so the
 * display follows the count with no extra call. Every sound plays at TutorialPlayer's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialComboManager : MonoBehaviour
{
    public static TutorialComboManager instance = null;

    [HideInInspector]
    public int iCurCombo;
    public GameObject TutorialPlayer;
    public Image DigitImg;
    public Image TenImg;
    public Image HundredImg;
    public Image ComboText;
    /// <summary>
    /// Indexed by the sound step from SetComboSound, so it needs at least eight clips; index 7
    /// repeats for every combo past the eighth.
    /// </summary>
    public AudioClip[] ComboSound;
    public AudioClip[] SE;

    /// <summary>
    /// Sprites for the digits 0 to 9, indexed by the digit value itself.
    /// </summary>
    public Sprite[] ComboSprite = new Sprite[10];
    /// <summary>
    /// Starts at -1 so the first AddCombo raises it to 0 and plays ComboSound[0]; ResetCombo puts
    /// it back to -1.
    /// </summary>
    int iSoundCombo = -1;

    private void Awake()
    {
        instance = this;
        iCurCombo = 0;
    }
    private void Update()
    {
        SetComboUI();
    }

    public void PlaySE(int _Index)
    {
        // Only indexes 0, 1 and 2 play a clip; any other value does nothing.
        switch(_Index)
        {
            case 0:
                AudioSource.PlayClipAtPoint(SE[0], this.TutorialPlayer.transform.position, 1f);
                break;
            case 1:
                AudioSource.PlayClipAtPoint(SE[1], this.TutorialPlayer.transform.position, 1f);
                break;
            case 2:
                AudioSource.PlayClipAtPoint(SE[2], this.TutorialPlayer.transform.position, 1f);
                break;
            default:
                break;
        }
    }

    public void AddCombo()
    {
        iCurCombo++;

        // SetComboSound
        SetComboSound();
    }
    public void ResetCombo()
    {
        iCurCombo = 0;

        // SoundReset
        iSoundCombo = -1;
    }

    public int GetCurCombo()
    {
        return iCurCombo;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    #region ComboUI
    private void SetComboUI()
    {
        if (iCurCombo > 0)
        {
            // For a count of 142 this sets the digits 2, 4 and 1; the alpha step below decides
            // which of them show.
            SetComboImage(DigitImg, iCurCombo % 10);
            SetComboImage(TenImg, iCurCombo / 10 % 10);
            SetComboImage(HundredImg, iCurCombo / 100 % 10);
        }
        else
        {
            // At zero every digit and the label are hidden, and the sprites are left as they were.
            SetComboImageAlpha(0f, 0f, 0f, 0f);
            return;
        }

        // Leading digits stay hidden: 7 shows one digit, 42 shows two and 142 shows three, while
        // the label shows whenever the count is above zero.
        if (iCurCombo < 10)
        {
            SetComboImageAlpha(255f, 0f, 0f, 255f);
        }
        else if (iCurCombo < 100)
        {
            SetComboImageAlpha(255f, 255f, 0f, 255f);
        }
        else if (iCurCombo >= 100)
        {
            SetComboImageAlpha(255f, 255f, 255f, 255f);
        }
    }
    void SetComboImage(Image image, int ImageNum)
    {
        image.sprite = ComboSprite[ImageNum];
        image.type = Image.Type.Simple;
        image.SetNativeSize();
    }
    void SetComboImageAlpha(float Digit, float Ten, float Hundred, float Text)
    {
        DigitImg.color = new Color(255, 255, 255, Digit);
        TenImg.color = new Color(255, 255, 255, Ten);
        HundredImg.color = new Color(255, 255, 255, Hundred);
        ComboText.color = new Color(255, 255, 255, Text);
    }
    void SetComboSound()
    {
        iSoundCombo++;

        // Once the step reaches 7 it stays on the last clip, so the eighth and later combos all
        // play ComboSound[7].
        if (iSoundCombo >= 7)
        {
            AudioSource.PlayClipAtPoint(ComboSound[7], this.TutorialPlayer.transform.position, 1f);
        }
        else
        {
            AudioSource.PlayClipAtPoint(ComboSound[iSoundCombo], this.TutorialPlayer.transform.position, 1f);
        }
    }
    #endregion
}
