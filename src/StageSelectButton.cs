/*
 * Each stage button shows its label, background sprite, lock state and earned stars for the
 * current theme, and on click selects its stage if it is unlocked. A stage is open when the save's
 * CurSuccessStage is at least StageNum plus 20 per theme index, so stages are counted across
 * themes in blocks of 20. Selecting scales the button up and opens the info panel. Update resets
 * the scale of any button whose StageNum is no longer the selected one.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectButton : MonoBehaviour
{
    StageSelect stageSelect;

    public Sprite[] btn_Spr;
    Image btn_Image;

    public Sprite[] star_Spr;
    public Image[] star_Image;

    public Text text;

    public int StageNum;

    RectTransform t;

    private void Awake()
    {
        stageSelect = FindObjectOfType<StageSelect>();

        t = gameObject.GetComponent<RectTransform>();
        btn_Image = gameObject.GetComponent<Image>();
        for (int i = 0; i <= 2; i++)
        {
            // Looks up children named Star1 to Star3. star_Image needs at least three elements
            // already, or this assignment throws.
            star_Image[i] = gameObject.transform.Find("Star" + (i + 1)).GetComponent<Image>();
        }
    }

    private void Update()
    {
        if (stageSelect.SelectStage != StageNum) // 여기를 보면 업데이트문에 잡아놨지만, 클릭을 했을 때 선택됨
        {
            t.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    // 스테이지 버튼 UI 킴 -> 테마선택에서 사용, 각 버튼마다 달려있음
    public void SetStage()
    {
        text.text = (((int)stageSelect.CurTheme) + 1).ToString() + "-" + StageNum.ToString();

        switch (stageSelect.CurTheme)
        {
            case StageSelect.ThemeUI._Theme_1:
                SetStageButtonImage(0, 0); 
                break;
            case StageSelect.ThemeUI._Theme_2:
                SetStageButtonImage(1, 20);
                break;
            case StageSelect.ThemeUI._Theme_3:
                if (StageNum == 20)
                    SetStageButtonImage(5, 40);
                else
                    SetStageButtonImage(2, 40);
                break;
            case StageSelect.ThemeUI._Theme_4:
                SetStageButtonImage(3, 60);
                break;
            case StageSelect.ThemeUI._Theme_5:
                if (StageNum == 20)
                    SetStageButtonImage(6, 80);
                else
                    SetStageButtonImage(4, 80);
                break;
            case StageSelect.ThemeUI._Theme_6:
                SetStageButtonImage(6, 100);
                break;
        }
    }

    public void SetSelectStage()
    {
        // These offsets must match the ones passed in SetStage, or a button could look open yet
        // refuse selection.
        switch(stageSelect.CurTheme)
        {
            case StageSelect.ThemeUI._Theme_1:
                ActivateStageButton(0); break;
            case StageSelect.ThemeUI._Theme_2:
                ActivateStageButton(20); break;
            case StageSelect.ThemeUI._Theme_3:
                ActivateStageButton(40); break;
            case StageSelect.ThemeUI._Theme_4:
                ActivateStageButton(60); break;
            case StageSelect.ThemeUI._Theme_5:
                ActivateStageButton(80); break;
            case StageSelect.ThemeUI._Theme_6:
                ActivateStageButton(100); break;
        }
    }

    void SetStageButtonImage(int _ButtonIndex, int _RequireSuccessStageNumber)
    {
        // Example: stage 5 of _Theme_3 passes 40, so it opens once CurSuccessStage reaches 45.
        // Stage 20 of themes 3 and 5 gets its own sprite index.
        btn_Image.sprite = btn_Spr[_ButtonIndex];

        // 각 테마의 각각 스테이지에 들어갈 수 있는지 없는지 SetStage함수에서 판단함
        if (GameInfo.savedata.CurSuccessStage >= StageNum + _RequireSuccessStageNumber) // 오픈된 스테이지
        {
            btn_Image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            for (int i = 0; i <= 2; i++)
            {
                star_Image[i].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
        }
        else // 잠겨 있음
        {
            // Locked buttons keep full colour at about half opacity; 0.5098039 is 130 of 255.
            btn_Image.color = new Color(1.0f, 1.0f, 1.0f, 0.5098039f);
            text.color = new Color(1.0f, 1.0f, 1.0f, 0.5098039f);
            for (int i = 0; i <= 2; i++)
            {
                star_Image[i].color = new Color(1.0f, 1.0f, 1.0f, 0.5098039f);
            }
        }

        // Counts only achievements stored as exactly 1 for this stage. The first starCount star
        // images then get the filled sprite.
        int starCount = 0;
        for (int i = 0; i < 3; i++)
        {
            if (GameInfo.savedata.Achieve[(int)stageSelect.CurTheme, StageNum - 1, i] == 1)
                starCount++;
        }

        for (int i = 0; i < 3; i++) // 일단 스테이지 별들 클리어 못 한 것으로 보이게 가렸다가
        {
            star_Image[i].sprite = star_Spr[0];
        }
        for (int i = 0; i < starCount; i++) // 성공한 만큼 보여줌
        {
            star_Image[i].sprite = star_Spr[1];
        }
    }

    void ActivateStageButton(int _RequireSuccessStageNumber)
    {
        // A click on a locked stage does nothing, so SelectStage and the info panel keep their
        // previous state.
        if (GameInfo.savedata.CurSuccessStage >= StageNum + _RequireSuccessStageNumber)
        {
            t.localScale = new Vector3(1.5f, 1.5f, 1.0f);
            stageSelect.SelectStage = StageNum;
            MenuManager.Call().stageInfo.ActivateStageInfo();
        }
    }
}
