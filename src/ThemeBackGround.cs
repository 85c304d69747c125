/*
 * Every frame, sets the theme line image and the first seven background images to the sprites
 * indexed by the current theme. LineImage and ThemeImage therefore need an entry per theme, and
 * BgSpr at least seven.
 */
using UnityEngine;

public class ThemeBackGround : MonoBehaviour
{
    StageSelect stageSelect;

    public Sprite[] ThemeImage;
    public Sprite[] LineImage;
    public UnityEngine.UI.Image ThemeLineSpr;
    public UnityEngine.UI.Image[] BgSpr;

    void Start()
    {
        stageSelect = FindObjectOfType<StageSelect>();

        for (int i = 0; i < 7; i++)
        {
            BgSpr[i] = BgSpr[i].GetComponent<UnityEngine.UI.Image>();
        }
    }

    private void Update()
    {
        ThemeLineSpr.sprite = LineImage[(int)stageSelect.CurTheme];
        for (int i = 0; i < 7; i++)
        {
            BgSpr[i].sprite = ThemeImage[(int)stageSelect.CurTheme];
        }
    }
}
