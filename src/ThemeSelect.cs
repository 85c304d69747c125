/*
 * Each theme tile in the theme chooser handles its own lock and entry. On Start, it reopens the
 * theme a stage returned to and updates its lock icon from the star total. When a collider tagged
 * Touch enters it, it opens that theme's stage list if enough stars are saved; the _MainMenu tile
 * leads back to the main menu instead. SetTheme switches the panels, plays the title animation,
 * refreshes all 20 stage buttons and clears the selection. It also sets MenuManager's bUiSwitch,
 * which blocks further touches until ReturnTheme clears it.
 */
using UnityEngine;

public class ThemeSelect : MonoBehaviour
{
    StageSelect stageSelect;

    // 테마선택 Canvas
    public GameObject stageSelectBg;
    public GameObject stageInfoBg;
    public GameObject themeSelectBg;

    // 테마 제목 UI
    public GameObject Theme_Title;
    Animator Theme_Title_Anim;

    // 뒤로가기 버튼
    public GameObject Btn_Exit;

    /// <summary>
    /// The first six values line up with StageSelect.ThemeUI, so the casts below keep the theme.
    /// _MainMenu and _End have no counterpart there.
    /// </summary>
    public enum ThemeUI // 각 테마의 스테이지 버튼 위치들 값 할당(Canvas의 Content에 달려있음)
    {
        _Theme_1 = 0, _Theme_2, _Theme_3, _Theme_4, _Theme_5, _Theme_6, _MainMenu, _End,
    }
    /// <summary>
    /// _End is the default, so an unset tile matches no case in Start, SetStageCanvas or
    /// OnTriggerEnter.
    /// </summary>
    public ThemeUI themeUI = ThemeUI._End;
    public StageSelectButton[] StageButton;
    
    // 유저 정보
    [SerializeField]
    GameObject UserInfo_Panel;

    void Start()
    {
        stageSelect = FindObjectOfType<StageSelect>();

        SetStageCanvas();

        // These star thresholds match the ones in OnTriggerEnter: 30, 80, 140, 210 and 500 for
        // themes 2 to 6. Theme 1 has no lock.
        switch ((int)themeUI) // 잠금 해제
        {
            case 1: Initialization_Lock("2Theme_Lock", 30); break;
            case 2: Initialization_Lock("3Theme_Lock", 80); break;
            case 3: Initialization_Lock("4Theme_Lock", 140); break;
            case 4: Initialization_Lock("5Theme_Lock", 210); break;
            case 5: Initialization_Lock("6Theme_Lock", 500); break;
            default: break;
        }
    }

    void Initialization_Lock(string _PrefsLock, int _RequierStarNum)
    {
        int Num = 0;

        switch (_PrefsLock)
        {
            case "2Theme_Lock": Num = 0; break;
            case "3Theme_Lock": Num = 1; break;
            case "4Theme_Lock": Num = 2; break;
            case "5Theme_Lock": Num = 3; break;
            case "6Theme_Lock": Num = 4; break;
            default: break;
        }

        // On a first play (FirstPlay 0), the lock is reset to closed before the star check.
        if (GameInfo.savedata.FirstPlay == 0)
        {
            PlayerPrefs.SetInt(_PrefsLock, 0);
            GameInfo.savedata.Lock[Num] = 0;
        }
        // The first time the threshold is reached, the lock is saved as open and the Lock child
        // plays its Open animation. On later visits the Lock child is simply hidden. Below the
        // threshold nothing changes.
        if (GameInfo.savedata.STAR >= _RequierStarNum)
        {
            if (GameInfo.savedata.Lock[Num] == 0)
            {
                PlayerPrefs.SetInt(_PrefsLock, 1);
                GameInfo.savedata.Lock[Num] = 1;

                gameObject.transform.Find("Lock").GetComponent<Animator>().SetTrigger("Open");
            }
            else
            {
                gameObject.transform.Find("Lock").gameObject.SetActive(false);
            }
        }
    }

    public void SetTheme(StageSelect.ThemeUI theme, string _TitleAnimationTrigger) // OnTouchEnter함수에서 매개변수 값만 다르게 주면서 각 테마의 스테이지에 들어감
    {
        MenuManager.Call().bUiSwitch = true;

        stageSelect.CurTheme = theme;
        
        stageSelectBg.SetActive(true);
        stageInfoBg.SetActive(true);

        UserInfo_Panel.SetActive(false);

        themeSelectBg.SetActive(false);

        Btn_Exit.SetActive(false);

        Theme_Title.SetActive(true);
        Theme_Title_Anim = Theme_Title.GetComponent<Animator>();
        Theme_Title_Anim.SetTrigger(_TitleAnimationTrigger);

        for (int i = 0; i < 20; i++)
        {
            StageButton[i].SetStage(); // SetStage 스크립트 실행 ->
        }
        stageSelect.SelectStage = 0; // 선택한 스테이지 값 0으로 초기화

        // Removes every object tagged Touch, including the one that opened this theme, so none
        // stays in the scene.
        GameObject[] touches = GameObject.FindGameObjectsWithTag("Touch");

        foreach (GameObject t in touches)
        {
            Destroy(t, 0.0f);
        }
    }

    private void OnTriggerEnter(Collider _col)
    {
        if (_col.tag.Equals("Touch") && !MenuManager.Call().bUiSwitch)
        {
            switch (themeUI)
            {
                case ThemeUI._Theme_1:
                    SetTheme((StageSelect.ThemeUI)themeUI, "City_On"); break;

                case ThemeUI._Theme_2:
                    if (GameInfo.savedata.STAR >= 30)
                        SetTheme((StageSelect.ThemeUI)themeUI, "Sewer_On");
                    break;

                case ThemeUI._Theme_3:
                    if (GameInfo.savedata.STAR >= 80)
                        SetTheme((StageSelect.ThemeUI)themeUI, "Forest_On");
                    break; 

                case ThemeUI._Theme_4:
                    if (GameInfo.savedata.STAR >= 140)
                        SetTheme((StageSelect.ThemeUI)themeUI, "Snow_On");
                    break; 

                case ThemeUI._Theme_5:
                    if (GameInfo.savedata.STAR >= 210)
                        SetTheme((StageSelect.ThemeUI)themeUI, "Volcano_On");
                    break; 

                case ThemeUI._Theme_6:
                    if (GameInfo.savedata.STAR >= 500)
                        SetTheme((StageSelect.ThemeUI)themeUI, "City_On");
                    break;

                case ThemeUI._MainMenu:
                    // Closes the screen first; ToMainMenu loads MainMenu two seconds later.
                    SceneChanger.Call().OpenCloseSwitch("Close");
                    Invoke("ToMainMenu", 2.0f);
                    break;

                default: break;
            }
        }
    }

    void SetStageCanvas()
    {
        // Acts only when returning from a stage with ToStageSelct_SetTheme set. In that case, the
        // tile whose 1-based theme number equals ThemeNumber reopens its theme, and every acting
        // tile asks the scene changer to open.
        if (LoadStageName.Call() == null || LoadStageName.Call().ToStageSelct_SetTheme == false)
            return;

        if (LoadStageName.Call().ThemeNumber == (int)themeUI + 1)
        {
            switch ((int)themeUI)
            {
                case 0:
                    SetTheme((StageSelect.ThemeUI)themeUI, "City_On"); 
                    break;
                case 1:
                    SetTheme((StageSelect.ThemeUI)themeUI, "Sewer_On");
                    break;
                case 2:
                    SetTheme((StageSelect.ThemeUI)themeUI, "Forest_On");
                    break;
                case 3:
                    SetTheme((StageSelect.ThemeUI)themeUI, "Snow_On");
                    break;
                case 4:
                    SetTheme((StageSelect.ThemeUI)themeUI, "Volcano_On");
                    break;
                case 5:
                    SetTheme((StageSelect.ThemeUI)themeUI, "City_On");
                    break;
            }
        }
        SceneChanger.Call().OpenCloseSwitch("Open");
    }

    void ToMainMenu()
    {
        SceneChanger.Call().LoadScene("MainMenu");
    }
}
