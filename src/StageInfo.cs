/*
 * Drives the stage detail panel. While no stage is selected, Update slides the panel right; once
 * one is selected, it slides left and snaps to x 958. ActivateStageInfo fills the panel with the
 * stage label, earned stars, best combo and achievement texts from the save data. SelectStage 0
 * means nothing is selected; any other value is a 1-based stage number, since the save arrays are
 * indexed by SelectStage - 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageInfo : MonoBehaviour 
{
    StageSelect stageSelect;

    public Image[] StarObject = new Image[6];
    public Sprite[] BigStarSpr = new Sprite[2];
    public Sprite[] SmallStarSpr = new Sprite[2];

    public Text StageText;

    public Text[] AchieveText;

    public Text Combo;

    public GameObject Btn_Exit;

    RectTransform t;

    private void Awake()
    {
        stageSelect = FindObjectOfType<StageSelect>();
        t = gameObject.GetComponent<RectTransform>();
    }

    private void Update()
    {
        if (stageSelect.SelectStage == 0)
        {
            // Slides right at 1600 units per second only while x is at most 1675, so the last step
            // can carry it somewhat past that value.
            if(t.localPosition.x <= 1675.0f)
                t.localPosition += new Vector3(1600.0f * Time.deltaTime, 0.0f, 0.0f);
            Btn_Exit.SetActive(true);
        }
        else
        {
            if(t.localPosition.x > 958.0f)
                t.localPosition -= new Vector3(1600.0f * Time.deltaTime, 0.0f, 0.0f);
            else
                t.localPosition = new Vector3(958.0f, 0.0f, 0.0f);
            Btn_Exit.SetActive(false);
        }
    }

    public void ActivateStageInfo()
    {
        StageText.text = (((int)stageSelect.CurTheme) + 1).ToString() + "-" + stageSelect.SelectStage.ToString(); // 받아온 스테이지 x-x라는 문자열로 바꿔줌

        // 클리어시 획득한 별 활성화
        int starNum = 0;
        // Counts the earned small stars first. The big stars are then all reset and the first
        // starNum are lit, so two achievements out of three light the first two big stars
        // whichever two they are.
        for (int i = 0; i < 3; i++)
        {
            if (GameInfo.savedata.Achieve[(int)stageSelect.CurTheme, stageSelect.SelectStage - 1, i] == 0)
                StarObject[i + 3].sprite = SmallStarSpr[0];
            else
            {
                starNum++;
                StarObject[i + 3].sprite = SmallStarSpr[1];
            }
        }
        for (int i = 0; i < 3; i++)
        {
            StarObject[i].sprite = BigStarSpr[0];
        }
        for (int i = 0; i < starNum; i++)
        {
            StarObject[i].sprite = BigStarSpr[1];
        }

        // 최대 콤보 활성화
        int maxCombo = GameInfo.savedata.Combo[(int)stageSelect.CurTheme, stageSelect.SelectStage - 1];
        Combo.text = maxCombo.ToString();

        // 스테이지 최대치 텍스트파일 경로 지정 -> 텍스트(파일) 탐색
        string loadFileName = "Data_" + (((int)stageSelect.CurTheme) + 1).ToString() + "_" + stageSelect.SelectStage.ToString();
        LoadStageName.Call().SetLoadFileName(loadFileName, ((int)stageSelect.CurTheme) + 1, stageSelect.SelectStage);
        LoadStageName.Call().AchieveText(AchieveText[0], AchieveText[1], AchieveText[2]);
    }
}
