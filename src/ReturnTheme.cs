/*
 * Goes back from a theme's stage list to the theme chooser. It hides the stage panels and title,
 * shows the chooser and user panel, and hides this button itself. MenuManager's bUiSwitch is
 * cleared 0.3 seconds later.
 */
using UnityEngine;

public class ReturnTheme : MonoBehaviour
{
    public GameObject stageSelectBg;
    public GameObject stageInfoBg;
    public RectTransform stageInfoBg_Trans;
    public GameObject themeSelectBg;
    public GameObject Theme_Title;

    public GameObject UserInfo_Panel;

    public void ReturnThemeSelect()
    {
        stageInfoBg_Trans.localPosition = new Vector3(1640.0f, 0.0f, 0.0f);
        stageInfoBg.SetActive(false);

        stageSelectBg.SetActive(false);

        Theme_Title.SetActive(false);

        themeSelectBg.SetActive(true);

        Invoke("SetFree", 0.3f);

        UserInfo_Panel.SetActive(true);

        gameObject.SetActive(false);
    }

    void SetFree()
    {
        MenuManager.Call().bUiSwitch = false;
    }
}
