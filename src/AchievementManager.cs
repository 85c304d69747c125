/*
 * Keeps one persistent record of player progress (stars, the next stage to play, colour gems) and
 * awards per-stage achievements, writing each change both to GameInfo.savedata and to PlayerPrefs.
 * Awake syncs the inspector fields with the save data and, on a first play, zeroes the per-stage
 * combo and achievement keys. After a stage, the caller fills the condition fields and calls
 * SetAchievement. That method pays the first-clear reward, pulls the counters from ScoreManager,
 * checks the stage's two extra conditions through the private helpers, and then calls
 * ReSetAchievement_Conditions. Each achievement slot pays a star once, because its 0/1 flag is set
 * the first time it passes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and cleared in OnDestroy only by the object that owns it, so a
    /// destroyed duplicate leaves it untouched.
    /// </summary>
    private static AchievementManager instance = null;

    //Inspector用の変数
    [HideInInspector]
    public bool SuperRevive_ForBoss;
    /// <summary>
    /// Chooses the direction of the Awake sync: when true, the inspector values overwrite the save
    /// data; when false, the save data overwrites the inspector values and PlayerPrefs.
    /// </summary>
    public bool Test;
    /// <summary>
    /// These three mirror GameInfo.savedata.STAR, CurSuccessStage and ColorGem, and they are the
    /// values incremented before being written back.
    /// </summary>
    public int CurStarNumber;
    public int CurStageNumber;//現在選択ステージの次のステージ
    public int CurColorGemNumber;

    //達成条件用の変数
    public bool StageClear;
    /// <summary>
    /// SetAchievement overwrites DeathCount, HitCount, JumpCount and ProtectCount from ScoreManager
    /// before it checks conditions.
    /// </summary>
    public int DeathCount;
    public int HitCount;//ダメージを受けた回数
    /// <summary>
    /// SetAchievement never reads HPCount from anywhere, so the caller has to set it after the
    /// reset and before SetAchievement, or every HP condition sees 0.
    /// </summary>
    public int HPCount;//残りHP
    /// <summary>
    /// These four flags are only read and reset here, so whoever runs the stage must set them for
    /// the not-used conditions to fail.
    /// </summary>
    public bool UsedBlue;
    public bool UsedRed;
    public bool UsedYellow;
    public bool UsedProtect;
    public int JumpCountAchieve;//攻撃回数
    public int JumpCount;//攻撃回数
    public int ProtectCount;//無敵アイテムを使用した回数
    /// <summary>
    /// The combo check and the best-combo record both read this field, and SetAchievement does not
    /// fill it itself.
    /// </summary>
    public int Combo;//最大コンボ数


    /// <summary>
    /// Returns null until some AchievementManager has run Awake, and again after that object is
    /// destroyed.
    /// </summary>
    public static AchievementManager Call()
    {
        return instance;
    }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    private void Awake()
    {
        // A second copy, for example one placed in a scene that is loaded again, destroys itself
        // and skips all the save-data work below.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        // This keeps the surviving manager across scene loads, so its fields outlive the stage
        // scenes that report to it.
        DontDestroyOnLoad(this);

        // Test mode lets a tester start from any star, stage or gem count typed into the
        // inspector.
        if (Test==true)//TestMode
        {
            //インスペクター内に入力された値をゲーム内にも適用
            GameInfo.savedata.STAR = CurStarNumber;
            GameInfo.savedata.CurSuccessStage = CurStageNumber;
            GameInfo.savedata.ColorGem = CurColorGemNumber;
        }
        else//通常モード
        {
            //ゲームデータ上のデータとインスペクター上のデータをリンク
            CurStarNumber = GameInfo.savedata.STAR;
            // The PlayerPrefs keys "STAR", "CurSuccessStage" and "ColorGem" are the same ones that
            // SetAchievement, GetStar and OnApplicationPause write.
            PlayerPrefs.SetInt("STAR", CurStarNumber);
            CurStageNumber = GameInfo.savedata.CurSuccessStage;
            PlayerPrefs.SetInt("CurSuccessStage", CurStageNumber);
            CurColorGemNumber = GameInfo.savedata.ColorGem;
            PlayerPrefs.SetInt("ColorGem", CurColorGemNumber);

        }

        //取得済みのアチーブーメントをnoneにしていく
        StageSelect.ThemeUI ThemaMaxNumber = StageSelect.ThemeUI._Theme_5;
        int StageMaxNumber = 20;
        // FirstPlay is set to 1 both in PlayerPrefs and in savedata, so this block runs only while
        // the save data still reports 0.
        if(GameInfo.savedata.FirstPlay == 0)
        {
            PlayerPrefs.SetInt("FirstPlay", 1);

            PlayerPrefs.SetInt("STAR", 0);
            CurStarNumber = GameInfo.savedata.STAR;
            // The stage counter starts at 1, not 0, because it holds the next stage to be played.
            PlayerPrefs.SetInt("CurSuccessStage", 1);
            CurStageNumber = GameInfo.savedata.CurSuccessStage;
            PlayerPrefs.SetInt("ColorGem", 0);
            CurColorGemNumber = GameInfo.savedata.ColorGem;

            GameInfo.savedata.FirstPlay = 1;
            // For theme 0, stage 1 the keys written are "0-1Combo" and "0-1-0Achieve" through
            // "0-1-2Achieve", and the stage part is 1-based, unlike the savedata array index.
            for (int ThemaNO = 0; ThemaNO <= (int)ThemaMaxNumber; ThemaNO++)
            {
                for (int StageNO = 1; StageNO <= StageMaxNumber; StageNO++)
                {
                    //コンボ数をリセット
                    string key1 = ThemaNO + "-" + StageNO + "Combo";
                    PlayerPrefs.SetInt(key1, 0);

                    //アチーブメントを取得しているかどうかをリセット
                    for (int i = 0; i < 3; i++)
                    {
                        string key2 = ThemaNO + "-" + StageNO + "-" + i + "Achieve";
                        PlayerPrefs.SetInt(key2, 0);
                    }
                }
            }
        }

    }

    //SetAchievemet()を使用する前に、ResetAchievemet_Conditions()を使用して、内部変数を初期化する
    public void ReSetAchievement_Conditions()
    {
        StageClear = false;
        DeathCount = 0;
        HitCount = 0;
        HPCount = 0;
        UsedBlue = false;
        UsedRed = false;
        UsedYellow = false;
        UsedProtect = false;
        JumpCount = 0;
        Combo = 0;
    }

    //ThemaNum…テーマの種類　StageNum…そのテーマ内のステージ番号（ステージ管理の項目に対応)
    public void SetAchievement(StageSelect.ThemeUI ThemaNum, int StageNum)
    {

        //ステージクリア時のみ、現在の進捗度を記録に保存する
        string key0 = (int)ThemaNum + "-" + StageNum + "-0" + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum-1, 0] == 0)
        {
            //現在の進捗率を更新
            CurStageNumber = GameInfo.savedata.CurSuccessStage;
            CurStarNumber = GameInfo.savedata.STAR;
            CurColorGemNumber = GameInfo.savedata.ColorGem;
            // For example, stored values of CurSuccessStage 4, STAR 10 and ColorGem 2 become 5, 11
            // and 3, and are written to both PlayerPrefs and savedata.
            CurStageNumber++;
            PlayerPrefs.SetInt("CurSuccessStage", CurStageNumber);
            //1個星をもらう
            CurStarNumber++;
            PlayerPrefs.SetInt("STAR", CurStarNumber);
            //カラージェムをもらう
            CurColorGemNumber++;
            PlayerPrefs.SetInt("ColorGem", CurColorGemNumber);
            //下記項目を取得済みに
            PlayerPrefs.SetInt(key0, 1);
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, 0] = 1;


            //反映
            GameInfo.savedata.STAR = CurStarNumber;
            GameInfo.savedata.CurSuccessStage = CurStageNumber;
            GameInfo.savedata.ColorGem = CurColorGemNumber;

        }

        //達成条件用の内部変数のアップデート
        DeathCount = ScoreManager.Call().iDeadCount;
        HitCount = ScoreManager.Call().iHitCount;
        JumpCount = ScoreManager.Call().iJumpCount;
        ProtectCount = ScoreManager.Call().iProtectCount;

        //コンボ数の更新（comboのゲーム内変数とpalyerPrefsの値を比較して、大きいほうを記録する）
        string key1 = (int)ThemaNum + "-" + StageNum + "Combo";
        int temp = GameInfo.savedata.Combo[(int)ThemaNum, StageNum - 1];
        if (temp < Combo)
        {
            PlayerPrefs.SetInt(key1, Combo);
            GameInfo.savedata.Combo[(int)ThemaNum, StageNum - 1] = Combo;
        }


        //アチーブメント達成条件の判定(_Themeは左から、海、港、森、洞窟、城)
        switch (ThemaNum)
        {
            case (StageSelect.ThemeUI._Theme_1):

                // The numeric arguments are thresholds: a minimum for combo, protect use and HP,
                // and a maximum for hits and jumps.
                switch (StageNum)
                {
                    case 1: ComboAchievement(25, ThemaNum, StageNum, 1); 
                            HitAchievement(3,ThemaNum, StageNum, 2); break;
                    case 2: ComboAchievement(18, ThemaNum, StageNum, 1);
                            JumpAchievement(9, ThemaNum, StageNum, 2); break;
                    case 3: ComboAchievement(25, ThemaNum, StageNum, 1);
                            JumpAchievement(9, ThemaNum, StageNum, 2); break;
                    case 4: ComboAchievement(11, ThemaNum, StageNum, 1);
                            UseProtectAchievement(3, ThemaNum, StageNum, 2); break;
                    case 5: ComboAchievement(55, ThemaNum, StageNum, 1);
                            UseProtectAchievement(3, ThemaNum, StageNum, 2); break;
                    case 6: ComboAchievement(25, ThemaNum, StageNum, 1);
                            HitAchievement(3, ThemaNum, StageNum, 2); break;
                    case 7: ComboAchievement(30, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 8: ComboAchievement(40, ThemaNum, StageNum, 1);
                            HitAchievement(3, ThemaNum, StageNum, 2); break;
                    case 9: ComboAchievement(25, ThemaNum, StageNum, 1);
                            HitAchievement(3, ThemaNum, StageNum, 2); break;
                    case 10: ComboAchievement(25, ThemaNum, StageNum, 1);
                            HPAchievement(2, ThemaNum, StageNum, 2); break;
                    case 11: ComboAchievement(45, ThemaNum, StageNum, 1);
                            HitAchievement(2, ThemaNum, StageNum, 2); break;
                    case 12: HitAchievement(3, ThemaNum, StageNum, 1);
                            HPAchievement(2, ThemaNum, StageNum, 2);break;
                    case 13: HitAchievement(3, ThemaNum, StageNum, 1);
                            HPAchievement(1, ThemaNum, StageNum, 2); break;
                    case 14: HitAchievement(2, ThemaNum, StageNum, 1);
                            HPAchievement(1, ThemaNum, StageNum, 2); break;
                    case 15: HitAchievement(2, ThemaNum, StageNum, 1);
                            HPAchievement(1, ThemaNum, StageNum, 2); break;
                    case 16: HitAchievement(1, ThemaNum, StageNum, 1);
                            HPAchievement(2, ThemaNum, StageNum, 2); break;
                    case 17: HitAchievement(1, ThemaNum, StageNum, 1);
                            HPAchievement(2, ThemaNum, StageNum, 2); break;
                    case 18: HitAchievement(1, ThemaNum, StageNum, 1);
                            HPAchievement(2, ThemaNum, StageNum, 2); break;
                    // Passing 0 to HitAchievement requires a stage with no damage taken at all,
                    // because the check allows HitCount to be at most equal to the threshold.
                    case 19: HitAchievement(1, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 20: HitAchievement(0, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                }


                break;

            case (StageSelect.ThemeUI._Theme_2):

                switch (StageNum)
                {
                    case 1: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 2: HitAchievement(2, ThemaNum, StageNum, 1);
                            JumpAchievement(1, ThemaNum, StageNum, 2); break;
                    case 3: HitAchievement(2, ThemaNum, StageNum, 1);
                            JumpAchievement(5, ThemaNum, StageNum, 2); break;
                    case 4: HitAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 5: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseRedAchievement(ThemaNum, StageNum, 2); break;
                    case 6: HPAchievement(2, ThemaNum, StageNum, 1);
                            UseProtectAchievement(2, ThemaNum, StageNum, 2); break;
                    case 7: HitAchievement(1, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 8: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 9: HitAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 10: HitAchievement(1, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 11: HitAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 12: unUseProtectAchievement(ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 13: unUseYellowAchievement(ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 14: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2);break;
                    case 15: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2);break;
                    case 16: unUseRedAchievement(ThemaNum, StageNum, 1);
                            unUseBlueAchievement(ThemaNum, StageNum, 2); break;
                    case 17: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 18: HitAchievement(5, ThemaNum, StageNum, 1);
                            HPAchievement(2, ThemaNum, StageNum, 2); break;
                    case 19: HPAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(5, ThemaNum, StageNum, 2); break;
                    case 20: HPAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(5, ThemaNum, StageNum, 2); break;
                }
                break;

            case (StageSelect.ThemeUI._Theme_3):

                switch (StageNum)
                {
                    case 1: HitAchievement(3, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 2: HitAchievement(3, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 3: HitAchievement(3, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 4: HitAchievement(3, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 5: HPAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 6: HPAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 7: HPAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 8: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 9: HitAchievement(1, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 10: HitAchievement(1, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 11: HitAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 12: unUseProtectAchievement(ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 13: ComboAchievement(25, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 14: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 15: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 16: HitAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 17: HPAchievement(2, ThemaNum, StageNum, 1);
                            unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 18: HitAchievement(5, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 19: HPAchievement(2, ThemaNum, StageNum, 1);
                            HitAchievement(3, ThemaNum, StageNum, 2); break;
                    case 20: HitAchievement(1, ThemaNum, StageNum, 1);
                            HitAchievement(0, ThemaNum, StageNum, 2); break;
                }
                break;

            case (StageSelect.ThemeUI._Theme_4):

                switch (StageNum)
                {
                        
                    case 1:  HitAchievement(3, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 2:  HitAchievement(3, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2);  break;
                    case 3:  HitAchievement(3, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2);  break;
                    case 4:  HitAchievement(3, ThemaNum, StageNum, 1);
                        ComboAchievement(30, ThemaNum, StageNum, 2);  break;
                    case 5:  HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 6:  HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 7:  HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 8:  HPAchievement(2, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2); break;
                    case 9:  HitAchievement(1, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 10: HitAchievement(1, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 11: HitAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(1, ThemaNum, StageNum, 2);  break;
                    case 12: unUseProtectAchievement(ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 13: ComboAchievement(35, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2);  break;
                    case 14: HPAchievement(2, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2);  break;
                    case 15: HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(1, ThemaNum, StageNum, 2);  break;
                    case 16: HitAchievement(2, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2);  break;
                    case 17: HPAchievement(2, ThemaNum, StageNum, 1);
                        unUseProtectAchievement(ThemaNum, StageNum, 2);  break;
                    // A jump threshold of 0 passes only when JumpCount is 0.
                    case 18: JumpAchievement(0, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 19: HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(3, ThemaNum, StageNum, 2);  break;
                    case 20: HitAchievement(1, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                }
                break;

            case (StageSelect.ThemeUI._Theme_5):
                switch (StageNum)
                {
                    case 1:  HitAchievement(3, ThemaNum, StageNum, 1);
                        ComboAchievement(45, ThemaNum, StageNum, 2);  break;
                    case 2:  HitAchievement(3, ThemaNum, StageNum, 1);
                        ComboAchievement(85, ThemaNum, StageNum, 2);  break;
                    case 3:  HitAchievement(3, ThemaNum, StageNum, 1);
                        ComboAchievement(100, ThemaNum, StageNum, 2);  break;
                    case 4:  HitAchievement(3, ThemaNum, StageNum, 1);
                        ComboAchievement(30, ThemaNum, StageNum, 2);  break;
                    case 5:  HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 6:  HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 7:  HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 8:  HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 9:  HitAchievement(1, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 10: HitAchievement(1, ThemaNum, StageNum, 1);
                             HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 11: HitAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(1, ThemaNum, StageNum, 2);  break;
                    case 12: unUseProtectAchievement(ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 13: ComboAchievement(70, ThemaNum, StageNum, 1);
                        HitAchievement(1, ThemaNum, StageNum, 2);  break;
                    case 14: HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(1, ThemaNum, StageNum, 2);  break;
                    case 15: HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(1, ThemaNum, StageNum, 2);  break;
                    case 16: HitAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(1, ThemaNum, StageNum, 2); break;
                    case 17: HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2); break;
                    case 18: JumpAchievement(0, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;
                    case 19: HPAchievement(2, ThemaNum, StageNum, 1);
                        HitAchievement(3, ThemaNum, StageNum, 2);  break;
                    case 20: HitAchievement(1, ThemaNum, StageNum, 1);
                        HitAchievement(0, ThemaNum, StageNum, 2);  break;

                }
                break;
        }


        //1ステージクリア毎に、すべてのアチーブメント項目を達成していたら、カラージェムをプレゼントする
        int CountAchievment = 0;
        for (int i = 0; i <= 2; i++)
        {
            if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum-1, i] == 1)
            {
                CountAchievment++;
            }
            
            // The count can reach 3 only on the last pass (i == 2), so at most one gem is added
            // per call. The check does not depend on whether a slot was earned in this run, so any
            // clear of a stage whose three slots are all set adds a gem.
            if(CountAchievment >= 3)
            {
                CurColorGemNumber++;
                PlayerPrefs.SetInt("ColorGem", CurColorGemNumber);
                GameInfo.savedata.ColorGem = CurColorGemNumber;
            }
        }

        //ステージ毎に各アチーブメント内部変数を初期化する
        ReSetAchievement_Conditions();

    }
    /// <summary>
    /// Passes when Combo is at least the threshold; for example, a threshold of 25 accepts 25 and
    /// rejects 24.
    /// </summary>
    private void ComboAchievement(int ComboCountAchieve, StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if(Combo < ComboCountAchieve)
        {
            return;
        }

        // The key and the array index together describe the same slot, so PlayerPrefs and savedata
        // are changed as a pair.
        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        // Every helper pays a star only while its slot is 0, so clearing a condition again gives
        // no reward.
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }

    /// <summary>
    /// Passes when HitCount does not exceed the threshold; for example, a threshold of 3 accepts 0
    /// to 3 hits and rejects 4.
    /// </summary>
    private void HitAchievement(int HitCountAchieve, StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (HitCount > HitCountAchieve)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }
    /// <summary>
    /// Compares JumpCount to a maximum, so fewer jumps pass; for example, a threshold of 9 accepts
    /// 9 and rejects 10.
    /// </summary>
    private void JumpAchievement(int JumpCountAchieve, StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (JumpCount > JumpCountAchieve)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);

        }

    }
    /// <summary>
    /// Passes when ProtectCount, copied from ScoreManager, is at least the threshold, so this
    /// condition rewards using the protection item.
    /// </summary>
    private void UseProtectAchievement(int ProtectAchieve, StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (ProtectCount < ProtectAchieve)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }
    /// <summary>
    /// Passes only when UsedProtect is false, which means the caller's flag for protection use
    /// decides the result.
    /// </summary>
    private void unUseProtectAchievement(StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (UsedProtect == true)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }
    /// <summary>
    /// Works the same way as the protect check, but reads UsedRed.
    /// </summary>
    private void unUseRedAchievement(StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (UsedRed == true)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }
    /// <summary>
    /// Works the same way as the protect check, but reads UsedBlue.
    /// </summary>
    private void unUseBlueAchievement(StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (UsedBlue == true)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }
    /// <summary>
    /// Works the same way as the protect check, but reads UsedYellow.
    /// </summary>
    private void unUseYellowAchievement(StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (UsedYellow == true)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }
    /// <summary>
    /// Passes when the remaining HP in HPCount is at least the threshold; for example, a threshold
    /// of 2 accepts 2 or more and rejects 1.
    /// </summary>
    private void HPAchievement(int HPAchieve, StageSelect.ThemeUI ThemaNum, int StageNum, int AchieveNum)
    {
        if (HPCount < HPAchieve)
        {
            return;
        }

        string key = (int)ThemaNum + "-" + StageNum + "-" + AchieveNum + "Achieve";
        if (GameInfo.savedata.Achieve[(int)ThemaNum, StageNum -1 , AchieveNum] == 0)
        {
            GetStar();
            GameInfo.savedata.Achieve[(int)ThemaNum, StageNum - 1, AchieveNum] = 1;
            PlayerPrefs.SetInt(key, 1);
        }
    }
    /// <summary>
    /// Adds one star starting from CurStarNumber and stores the result in both PlayerPrefs and
    /// savedata.
    /// </summary>
    private void GetStar()
    {
            CurStarNumber++;
            PlayerPrefs.SetInt("STAR", CurStarNumber);
            GameInfo.savedata.STAR = CurStarNumber;
    }
    /// <summary>
    /// When the app is paused, the three progress values are copied from savedata into PlayerPrefs,
    /// so the stored keys match the current save data.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            PlayerPrefs.SetInt("CurSuccessStage", GameInfo.savedata.CurSuccessStage);
            PlayerPrefs.SetInt("STAR", GameInfo.savedata.STAR);
            PlayerPrefs.SetInt("ColorGem", GameInfo.savedata.ColorGem);
        }
    }

}
