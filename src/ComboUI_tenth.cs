/*
 * Shows the tens digit of a combo count as a sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboUI_tenth : MonoBehaviour
{
    private Image mainImg;
    public Sprite[] ComboSprite = new Sprite[10];

    private void Start()
    {
        mainImg = this.GetComponent<Image>();
    }

    private void Update()
    {
    }

    public void SetComboNumber(int _num)
    {
        // The caller passes the combo divided by 10, so 123 arrives as 12 and the modulo keeps
        // only the digit 2.
        int num = _num % 10;

        mainImg.color = new Color(255f, 255f, 255f, 1f);
        mainImg.sprite = ComboSprite[num];
        mainImg.type = Image.Type.Simple;
        mainImg.SetNativeSize();

    }






}
