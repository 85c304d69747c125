/*
 * Runs the main menu: it makes sure the persistent manager objects exist, fills in the coin and
 * price labels, sets the language on first launch, and turns UI button indices into panel,
 * setting, ad and scene actions. ClickButton is the single entry point for button presses; it
 * flips panels in UI_Panel and keeps bUiSwitch in step so that Update spawns tap effects only
 * while no panel is open. Sound, language and hand-mode choices are written to both PlayerPrefs
 * and GameInfo.savedata so the two stay in step. The information viewer keeps the current page in
 * Information_Num, and Move_Information steps it within a per-language range.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Call returns null before this menu wakes and after
    /// it is destroyed.
    /// </summary>
    private static MenuManager instance = null;

    public GameObject Eff_Touch;

    public GameObject Load_Stage_Name;

    public GameObject BGM_Manager;

    public GameObject Achievement_Manager;

    public GameObject AdMob_Manager;

    /// <summary>
    /// Indices used by ClickButton: 0 store, 1 settings, 2 caution, 3 information, 4 quit
    /// confirmation, 5 closed by index 19.
    /// </summary>
    public GameObject[] UI_Panel; //setting credit cautiom

    public Sprite[] Sp; // 0 : Sound Off, 1 : Sound On, 2 : Korea, 3 : United States

    public Text[] CurCoinText; //0 : colorGem, 1 : star

    public Text BackPanelText;

    public Text[] GoodsPriceText;

    public Font[] BackPanelText_Font;

    public Text CautionText;

    public Image Information_Image;

    /// <summary>
    /// Current information page number; English pages run 2 to 10 and Korean pages 11 to 19.
    /// </summary>
    private int Information_Num;

    public Image[] UI_Image; // 0 : Sound 1 : Language 2 : LeftHand 3: RightHand

    [HideInInspector]
    public bool bUiSwitch;

    /// <summary>
    /// Set while the quit panel is shown so repeated Escape presses do not reopen it; only index 14
    /// clears it.
    /// </summary>
    private bool bBackPanelSwitch;

    public StageInfo stageInfo;

    public UpgradeButton UB;

    /// <summary>
    /// Read by GetShowBanner; -1 means no panel, and 3 is set when settings open.
    /// </summary>
    public int nSceneState = -1;

    public static MenuManager Call()
    {
        return instance;
    }

    void Awake()
    {
        // UnloadUnusedAssets frees only assets that nothing references any more.
        Resources.UnloadUnusedAssets();

        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Start()
    {
        Debug.Log("today : " + DateTime.Now.ToString("yyyyMMdd"));

        // Each manager prefab is created only when no object of that type exists yet, so returning
        // to the menu does not make duplicates.
        if (FindObjectOfType<AchievementManager>() == null)
        {
            Instantiate(Achievement_Manager);
        }

        if (FindObjectOfType<LoadStageName>() == null)
        {
            Instantiate(Load_Stage_Name);
        }

        if (FindObjectOfType<BGMManager>() == null)
        {
            Instantiate(BGM_Manager);
        }

        if (FindObjectOfType<AdMobManager>() == null)
        {
            GameObject Temp = Instantiate(AdMob_Manager);
            // Renamed so the object carries this exact name instead of the "(Clone)" suffix that
            // Instantiate adds.
            Temp.name = "AdMobManager";
        }

        SetCoin();

        if (LoadStageName.Call().ToStageSelct_SetTheme)
        {//게임씬에서 로비씬으로 옮겨올때 SceneChanger 초기 설정 과정이 이루어질 수 없음.
            // The flag is used once and reset, so the next Start that runs without it opens the
            // scene through SceneChanger instead.
            LoadStageName.Call().ToStageSelct_SetTheme = false;
            // Marks the UI as busy so that taps spawn no touch effect.
            bUiSwitch = true;
        }
        else
        {
            SceneChanger.Call().OpenCloseSwitch("Open");
        }

        // Runs only on first launch; any system language other than Korean falls back to English.
        if (GameInfo.savedata.FirstSetting == 0)
        {
            //영어, 한국어 만 있으니까 그외는 영어.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    PlayerPrefs.SetString("Language", "Korea");
                    GameInfo.savedata.Language = "Korea";
                    break;
                default:
                    PlayerPrefs.SetString("Language", "English");
                    GameInfo.savedata.Language = "English";
                    break;
            }

            PlayerPrefs.SetInt("FirstSetting", 1);
            GameInfo.savedata.FirstSetting = 1;
        }

        // Runs after the language may have been set above, so the prices match it.
        SetGoodsPrice();
    }

    void OnDisable()
    {
        // Drops the reference to the manual sprite loaded from Resources so it can be unloaded.
        Information_Image.sprite = null;
    }

    public void ShowAD()
    {
        AdMobManager.GetInstance().ShowRewardVideo();
    }

    /// <summary>
    /// Sound, LeftHand, Language
    /// 인터페이스 설정
    /// </summary>
    void SettingUserOption()
    {
        // Sp holds 0 sound off, 1 sound on, and 2 and 3 for the two language flags.
        if (GameInfo.savedata.Sound.Equals("Off"))
        {
            UI_Image[0].sprite = Sp[0];
        }
        else
        {
            UI_Image[0].sprite = Sp[1];
        }

        if (GameInfo.savedata.Language.Equals("English"))
        {
            UI_Image[1].sprite = Sp[2];
        }
        else
        {
            UI_Image[1].sprite = Sp[3];
        }

        // Only the selected hand image is made fully opaque here; the other keeps its current
        // color.
        if (GameInfo.savedata.HanMode.Equals("LeftHand"))
        {
            UI_Image[2].color = new Color(1, 1, 1, 1);
        }
        else
        {
            UI_Image[3].color = new Color(1, 1, 1, 1);
        }
    }

    public void SetCoin()
    {
        CurCoinText[0].text = GameInfo.savedata.ColorGem.ToString();
        CurCoinText[1].text = GameInfo.savedata.STAR.ToString();
    }

    /// <summary>
    /// Any language other than "Korea" shows the USD prices; GoodsPriceText needs at least five
    /// entries.
    /// </summary>
    void SetGoodsPrice()
    {
        switch (GameInfo.savedata.Language)
        {
            case "Korea":
                GoodsPriceText[0].text = "₩2,200";
                GoodsPriceText[1].text = "₩1,100";
                GoodsPriceText[2].text = "₩5,500";
                GoodsPriceText[3].text = "₩11,000";
                GoodsPriceText[4].text = "₩22,000";
                break;
            default:
                GoodsPriceText[0].text = "USD 2.06";
                GoodsPriceText[1].text = "USD 1.09";
                GoodsPriceText[2].text = "USD 5.49";
                GoodsPriceText[3].text = "USD 10.99";
                GoodsPriceText[4].text = "USD 21.99";
                break;
        }
    }

    /// <summary>
    /// _Index comes from the menu buttons; indices that no case matches, and 0, do nothing.
    /// </summary>
    public void ClickButton(int _Index)
    {
        switch (_Index)
        {
            case 0:
                break;
            case 1: //store
                // Sends an analytics retention event before the store panel opens.
                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("openStore");
                UI_Panel[0].SetActive(true);
                bUiSwitch = true;
                break;
            case 2: //Close 
                SetSceneState(-1);
                // Closes panels 0 to 2 and shows the banner again once, when it reaches the
                // settings panel whose opening hid it.
                for (int i = 0; i <= 2; i++)
                {
                    if (i == 1)
                    {
                        AdMobManager.GetInstance().ShowBanner();
                    }

                    UI_Panel[i].SetActive(false);
                }
                bUiSwitch = false;
                break;
            case 3: //setting
                // State 3 makes GetShowBanner return false while settings are open.
                SetSceneState(3);
                AdMobManager.GetInstance().HideBanner();
                UI_Panel[1].SetActive(true);
                bUiSwitch = true;
                SettingUserOption();
                break;
            case 4: //LeftHand
                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("ModeleftHand");
                PlayerPrefs.SetString("HandMode", "LeftHand");
                GameInfo.savedata.HanMode = "LeftHand";
                UI_Image[2].color = new Color(1, 1, 1, 1);
                // The hand that is not chosen is dimmed to alpha 130/255, about 0.51.
                UI_Image[3].color = new Color(1, 1, 1, 130.0f / 255.0f);
                break;
            case 5: //RightHand
                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("ModerightHand");
                PlayerPrefs.SetString("HandMode", "RightHand");
                GameInfo.savedata.HanMode = "RightHand";
                UI_Image[3].color = new Color(1, 1, 1, 1);
                UI_Image[2].color = new Color(1, 1, 1, 130.0f / 255.0f);
                break;
            case 6: //sound
                if (GameInfo.savedata.Sound == "On")
                {
                    // Each branch inverts the global audio pause instead of setting it, then
                    // records the new Sound value.
                    AudioListener.pause = !AudioListener.pause;
                    PlayerPrefs.SetString("Sound", "Off");
                    GameInfo.savedata.Sound = "Off";
                    UI_Image[0].sprite = Sp[0];
                }
                else
                {
                    AudioListener.pause = !AudioListener.pause;
                    PlayerPrefs.SetString("Sound", "On");
                    GameInfo.savedata.Sound = "On";
                    UI_Image[0].sprite = Sp[1];
                }
                break;
            case 7: //language
                if (GameInfo.savedata.Language == "Korea")
                {
                    PlayerPrefs.SetString("Language", "English");
                    GameInfo.savedata.Language = "English";
                    UI_Image[1].sprite = Sp[2];
                    // Prices are refreshed at once so the store shows the new currency.
                    SetGoodsPrice();
                }
                else
                {
                    PlayerPrefs.SetString("Language", "Korea");
                    GameInfo.savedata.Language = "Korea";
                    UI_Image[1].sprite = Sp[3];
                    SetGoodsPrice();
                }
                break;
            case 8:
                // Closes the caution and information panels.
                for (int i = 2; i <= 3; i++)
                {
                    UI_Panel[i].SetActive(false);
                }
                break;
            case 9://Caution

                UI_Panel[2].SetActive(true);
                break;
            case 10: //Information

                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("ShowInformation");

                // Starts on the first page of the language's range: 2 for English, 11 for any
                // other language.
                if(GameInfo.savedata.Language == "English")
                {
                    Information_Num = 2;
                }
                else
                {
                    Information_Num = 11;
                }

                // Pages are loaded from Resources by number, for example Information/manual_11.
                Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", Information_Num));

                UI_Panel[3].SetActive(true);
                break;
            case 11:    // 다음
                // Paging does nothing for a language other than English or Korea.
                switch (GameInfo.savedata.Language)
                {
                    case "English":
                        Move_Information(1, 2, 10);
                        break;
                    case "Korea":
                        Move_Information(1, 11, 19);
                        break;
                }
                break;
            case 12:    // 이전
                switch (GameInfo.savedata.Language)
                {
                    case "English":
                        Move_Information(-1, 2, 10);
                        break;
                    case "Korea":
                        Move_Information(-1, 11, 19);
                        break;
                }
                break;
            case 13: //credit
                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("OpenCredit");
                // Plays music track 11 before moving to the Credit scene.
                BGMManager.Call().PlayBGM(11);
                SceneChanger.Call().LoadScene("Credit");
                break;
            case 14:
                UI_Panel[4].SetActive(false);
                bUiSwitch = false;
                bBackPanelSwitch = false;
                break;
            case 15: //Achievement
                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("ShowAchieve");
                GoogleManager.GetInstance().ShowAchieve();
                break;
            case 16: //SaveData
                // Tags the save request with "Setting" before the save starts.
                GoogleManager.GetInstance().ColorGem_ForCallBack = "Setting";
                GoogleManager.GetInstance().CallSaveData();
                break;
            case 17: //LoadData
                GoogleManager.GetInstance().CallLoadData();
                break;
            case 18://BackPanel
                // Confirms the quit panel by closing the application.
                Application.Quit();
                break;
            case 19:
                UI_Panel[5].SetActive(false);
                bUiSwitch = false;
                break;
        }
    }

    /// <summary>
    /// Steps the page by _Direction and wraps at the ends of the range. Example for English (2 to
    /// 10): at 10 going +1 gives 11, which wraps to 2; at 2 going -1 gives 1, which wraps to 10; at
    /// 5 going +1 gives 6.
    /// </summary>
    private void Move_Information(int _Direction, int _Min, int _Max)
    {
        // At _Min a forward step simply moves to _Min + 1, and only a backward step wraps.
        if (Information_Num == _Min)
        {
            Information_Num = Information_Num + _Direction;

            if (Information_Num == _Min - 1)
            {
                Information_Num = _Max;
            }

            Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", Information_Num));
        }
        else if (Information_Num == _Max)
        {
            Information_Num = Information_Num + _Direction;

            if (Information_Num == _Max + 1)
            {
                Information_Num = _Min;
            }

            Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", Information_Num));
        }
        else
        {
            Information_Num = Information_Num + _Direction;

            Information_Image.sprite = Resources.Load<Sprite>(string.Format("Information/manual_{0}", Information_Num));
        }
    }

    void Update()
    {
        // A tap spawns the effect only while no panel is open.
        if (Input.GetMouseButtonDown(0) && bUiSwitch == false)
        {
            SpawnTouchEff(GetTouchPos().x, GetTouchPos().y);
        }
        if (Input.GetKeyDown(KeyCode.Escape) && !bBackPanelSwitch)
        {
            // For a language other than English or Korea, the quit text keeps its old value.
            switch (GameInfo.savedata.Language)
            {
                case "English":
                    BackPanelText.text = "Do you want to leave?";
                    break;
                case "Korea":
                    BackPanelText.text = "나갈려구요?";
                    break;
            }
            
            // Opens the quit panel and blocks tap effects until index 14 closes it.
            UI_Panel[4].SetActive(true);
            bBackPanelSwitch = true;
            bUiSwitch = true;
        }
    }

    Vector3 GetTouchPos()
    {
        Vector3 touchPos = Input.mousePosition;
        // Projects the screen point onto the camera's near plane, then flattens z to 0 so the
        // effect lies in the 2D plane.
        Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, Camera.main.nearClipPlane));
        pos.z = 0;
        return pos;
    }

    void SpawnTouchEff(float x, float y)
    {
        GameObject Temp = Instantiate(Eff_Touch, new Vector3(x, y, 0), Quaternion.identity);
        // Each effect removes itself after one second, so rapid taps do not pile up objects.
        Destroy(Temp, 1.0f);
    }

    public void SetSceneState(int state)
    {
        nSceneState = state;
    }

    public bool GetShowBanner()
    {
        // Only states 3 and 20 hide the banner; -1 and every other value show it.
        switch (nSceneState)
        {
            case -1:
                return true;
            case 3:
            case 20:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Stores the upgrade button that later UpgradePop calls go to.
    /// </summary>
    public void UpgradPanel(UpgradeButton _UpGradeButton)
    {
        UB = _UpGradeButton;
    }

    public void UpgradePop(int _Index)
    {
        // UB must already be set, either in the inspector or through UpgradPanel.
        UB.UpgradePop(_Index);
    }
}
