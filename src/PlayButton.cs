/*
 * Starts the selected stage. PlayStage picks a music track from the current theme and stage on the
 * shared StageSelect, then asks the scene changer to close. Two seconds later, StartStage loads
 * one of two boss scenes or the common Stage scene. Both methods read StageSelect when they run,
 * so the theme and stage chosen at click time must still hold when the delayed load fires.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
    StageSelect stageSelect;

    private void Awake()
    {
        stageSelect = FindObjectOfType<StageSelect>();
    }

    public void PlayStage()
    {
        // The enum value is shifted by one so that cases 1 to 5 match _Theme_1 to _Theme_5.
        // _Theme_6 becomes 6, which matches no case and leaves the music unchanged.
        switch (((int)stageSelect.CurTheme) + 1)
        {
            case 1: BGMManager.Call().PlayBGM(3); break;            // 도시
            case 2:
                if (stageSelect.SelectStage == 19 || stageSelect.SelectStage == 20)
                    BGMManager.Call().PlayBGM(5);                   // 하수구 보스
                else
                    BGMManager.Call().PlayBGM(4);                   // 하수구
                break;
            case 3:
                if (stageSelect.SelectStage == 20)
                    BGMManager.Call().PlayBGM(7);                   // 숲 보스
                else
                    BGMManager.Call().PlayBGM(6);                   // 숲
                break;
            case 4: BGMManager.Call().PlayBGM(8); break;            // 설원
            case 5:
                if (stageSelect.SelectStage == 20)
                    BGMManager.Call().PlayBGM(10);                  // 화산 보스
                else
                    BGMManager.Call().PlayBGM(9);                   // 화산
                break;
        }

        SceneChanger.Call().OpenCloseSwitch("Close");
        Invoke("StartStage", 2.0f);
    }

    void StartStage()
    {
        if (stageSelect.CurTheme == StageSelect.ThemeUI._Theme_3 && stageSelect.SelectStage == 20)
        {
            SceneChanger.Call().LoadScene("Boss_Golem");
        }
        else if (stageSelect.CurTheme == StageSelect.ThemeUI._Theme_5 && stageSelect.SelectStage == 20)
        {
            SceneChanger.Call().LoadScene("Boss_Chameleon");
        }
        else
        {
            SceneChanger.Call().LoadScene("Stage");
        }
    }
}
