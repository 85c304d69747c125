/*
 * When enabled, decides whether the current stage should show a manual page. Any earned
 * achievement on the stage means no page. Otherwise, a listed theme and stage whose help counter
 * is still under 5 pauses the game, picks an English or other-language page, and increments and
 * saves the counter. Page 0 hides the panel; any other page loads Information/manual_N and scales
 * the panel in on unscaled time. Exit closes the panel and unpauses, except after pages 9 and 18,
 * which first show the next page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Stage_Tutorial_Info : MonoBehaviour {

    [SerializeField]
    private Image Information_Image; // 인포메이션 이미지
    /// <summary>
    /// Scaled up from 0 by Animation.
    /// </summary>
    [SerializeField]
    private RectTransform t;

    /// <summary>
    /// 0 means no page. English pages run from 3 to 9, and each other-language page is the English
    /// one plus 9, for example 8 and 17.
    /// </summary>
    int Info_Num;

    void Start () {
	}
    /// <summary>
    /// Runs on every enable, so each opening can use up one help count.
    /// </summary>
    private void OnEnable()
    {
        Info_Num = 0;
        Tutorial_Information(LoadStageName.Call().ThemeNumber, LoadStageName.Call().StageNumber);
    }

    private void OnDisable()
    {
        // Leaves no sprite in place for the next enable.
        Information_Image.sprite = null;
    }

    public void Exit()
    {
        // Pages 9 and 18 continue: the first Exit loads manual_10 or manual_19 and sets Info_Num
        // to 0, so the second Exit closes. The game stays paused in between.
        if(Info_Num == 9 || Info_Num == 18)
        {
            Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", Info_Num + 1));
            Info_Num = 0;
        }
        else
        {
            // Undoes the pause set in Tutorial_Information.
            Time.timeScale = 1.0f;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each step sets the scale, adds 0.05, waits 0.005 real seconds (which works while timeScale
    /// is 0), then starts itself again. From 0 it takes about 20 steps to reach 1 and stop.
    /// </summary>
    IEnumerator Animation(float _Time)
    {
        if (_Time < 1.0f)
        {
            t.localScale = new Vector3(_Time, _Time, _Time);
            _Time += 0.05f;
            yield return new WaitForSecondsRealtime(0.005f);
            // The string overload needs the method name to match exactly and passes one argument.
            StartCoroutine("Animation", _Time);
        }
    }

    void Tutorial_Information(int _ThemeNumber, int _StageNumber) // 튜토리얼 인포메이션
    {
        int _Star = 0;
        bool _Eng;
        // Any language other than English uses the second page set.
        if (GameInfo.savedata.Language.Equals("English"))
        {
            _Eng = true;
        }
        else
        {
            _Eng = false;
        }
        // 도전과제 처리
        for (int j = 0; j < 3; j++)
        {
            // 만약 도전과제 하나라도 완료했던 거라면
            if (GameInfo.savedata.Achieve[_ThemeNumber - 1, _StageNumber - 1, j] == 1)
            {
                _Star += 1;
            }
        }
        // Theme and stage are 1-based here, so theme 1, stage 1 reads Achieve[0, 0, j].
        if (_Star != 0)
        {   // 도전과제를 하나라도 완료했으면
            Info_Num = 0;
        }
        else
        {   // 도전과제 완수 흔적이 없다면
            // Each listed stage has its own help counter: 1-1 uses 0, 1-4 uses 1, 1-5 uses 2, 1-20
            // uses 3, 2-18 uses 4, 2-19 uses 5 and 3-1 uses 6.
            switch (_ThemeNumber)
            {   // 테마에 따라서..........
                case 1:
                    switch (_StageNumber)
                    {
                        case 1:
                            if (GameInfo.nHelpCnt[0] < 5)
                            {
                                // Example: on the fifth showing the counter goes from 4 to 5, so
                                // from the sixth visit this stage shows nothing until DataManager
                                // sees a new date.
                                Time.timeScale = 0;
                                if (_Eng)
                                {
                                    Info_Num = 8;
                                }
                                else
                                {
                                    Info_Num = 17;
                                }
                                GameInfo.nHelpCnt[0] += 1;
                                // Saved at once under the same HelpCnt key that DataManager reads.
                                PlayerPrefs.SetInt("HelpCnt0", GameInfo.nHelpCnt[0]);
                            }
                            break;
                        case 4:
                            if (GameInfo.nHelpCnt[1] < 5)
                            {
                                Time.timeScale = 0;
                                if (_Eng)
                                {
                                    Info_Num = 3;
                                }
                                else
                                {
                                    Info_Num = 12;
                                }
                                GameInfo.nHelpCnt[1] += 1;
                                PlayerPrefs.SetInt("HelpCnt1", GameInfo.nHelpCnt[1]);
                            }
                            break;
                        case 5:
                            if (GameInfo.nHelpCnt[2] < 5)
                            {
                                Time.timeScale = 0;
                                if (_Eng)
                                {
                                    Info_Num = 4;
                                }
                                else
                                {
                                    Info_Num = 13;
                                }
                                GameInfo.nHelpCnt[2] += 1;
                                PlayerPrefs.SetInt("HelpCnt2", GameInfo.nHelpCnt[2]);
                            }
                            break;
                        case 20:
                            if (GameInfo.nHelpCnt[3] < 5)
                            {
                                Time.timeScale = 0;
                                if (_Eng)
                                {
                                    Info_Num = 5;
                                }
                                else
                                {
                                    Info_Num = 14;
                                }
                                GameInfo.nHelpCnt[3] += 1;
                                PlayerPrefs.SetInt("HelpCnt3", GameInfo.nHelpCnt[3]);
                            }
                            break;
                    }
                    break;
                case 2:
                    switch (_StageNumber)
                    {
                        case 18:
                            if (GameInfo.nHelpCnt[4] < 5)
                            {
                                Time.timeScale = 0;
                                if (_Eng)
                                {
                                    Info_Num = 7;
                                }
                                else
                                {
                                    Info_Num = 16;
                                }
                                GameInfo.nHelpCnt[4] += 1;
                                PlayerPrefs.SetInt("HelpCnt4", GameInfo.nHelpCnt[4]);
                            }
                            break;
                        case 19:
                            if (GameInfo.nHelpCnt[5] < 5)
                            {
                                Time.timeScale = 0;
                                if (_Eng)
                                {
                                    Info_Num = 9;
                                }
                                else
                                {
                                    Info_Num = 18;
                                }
                                GameInfo.nHelpCnt[5] += 1;
                                PlayerPrefs.SetInt("HelpCnt5", GameInfo.nHelpCnt[5]);
                            }
                            break;
                    }
                    break;
                case 3:
                    switch (_StageNumber)
                    {
                        case 1:
                            if (GameInfo.nHelpCnt[6] < 5)
                            {
                                Time.timeScale = 0;
                                if (_Eng)
                                {
                                    Info_Num = 6;
                                }
                                else
                                {
                                    Info_Num = 15;
                                }
                                GameInfo.nHelpCnt[6] += 1;
                                PlayerPrefs.SetInt("HelpCnt6", GameInfo.nHelpCnt[6]);
                            }
                            break;
                    }
                    break;
            }
        }

        // 정보가 없다면 
        if (Info_Num == 0)
        {
            // Unlisted stages, or counters already at 5, leave Info_Num at 0, so the panel hides
            // itself without pausing.
            gameObject.SetActive(false);
        }
        else
        {
            // Example: Info_Num 8 loads the sprite at Resources path Information/manual_8.
            Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", Info_Num));
            // Starts the scale-in from 0.
            StartCoroutine("Animation", 0f);
        }
    }
}
