/*
 * Holds the stage-selection state shared by the menu scripts: the current theme and the selected
 * stage number, where 0 means no stage is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelect : MonoBehaviour
{
    public enum ThemeUI // 각 테마의 스테이지 버튼 위치들 값 할당(Canvas의 Content에 달려있음)
    {
        _Theme_1 = 0, _Theme_2, _Theme_3, _Theme_4, _Theme_5, _Theme_6,
    }

    [HideInInspector]
    public ThemeUI CurTheme;
    [HideInInspector]
    public int SelectStage;

    private void Awake()
    {
        SelectStage = 0;
        CurTheme = ThemeUI._Theme_1;
    }

    public void ResetStageSelect()
    {
        SelectStage = 0;
    }
}
