/*
 * Shows a combo count with digit sprites: this object draws the ones digit, and it passes the
 * whole number divided by 10 and by 100 to the tens and hundreds components.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboUI_digit : MonoBehaviour
{
    private Image mainImg;
    public Image TenImg;
    public Image HundredImg;
    public ComboUI_tenth tenImg_Combo;
    public ComboUI_hundred hundredImg_Combo;
    public Image ComboText;
    public Sprite[] ComboSprite = new Sprite[10];
    
    private void Start()
    {
        mainImg = this.GetComponent<Image>();
    }

    /// <summary>
    /// For 123 the ones digit is 3, the tens component receives 12 and keeps 2, and the hundreds
    /// component receives 1. Numbers below 10 or 100 leave those components unchanged.
    /// </summary>
    public void SetComboNumber(int _num)
    {
        int digitNumber = _num % 10;
        if (_num >= 10)
        {
            tenImg_Combo.SetComboNumber(_num / 10);
        }
        if(_num >= 100)
        {
            hundredImg_Combo.SetComboNumber(_num / 100);
        }
        ComboText.color = new Color(255f, 255f, 255f, 1f);
        mainImg.color = new Color(255f, 255f, 255f, 1f);
        mainImg.sprite = ComboSprite[digitNumber];
        mainImg.type = Image.Type.Simple;
        mainImg.SetNativeSize();

    }

    /// <summary>
    /// Hides the digits by setting alpha to 0; the next SetComboNumber call sets alpha back to 1.
    /// </summary>
    public void ResetNum()
    {
        ComboText.color = new Color(255f, 255f, 255f, 0f);
        mainImg.color = new Color(255f, 255f, 255f, 0f);
        TenImg.color = new Color(255f, 255f, 255f, 0f);
        HundredImg.color = new Color(255f, 255f, 255f, 0f);
    }






}
