using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    private static GameManager instance = null; // Singleton

    // Scene Settings
    public bool IsBoss;         // Golem Stage
    public bool IsBoss2;        // Chameleon Stage
    public Transform target;    // Boss, Target of Attack Effect

    // Player
    private GameObject Player;

    // Combo
    [HideInInspector]
    public int iCombo;
    public ComboUI_digit ComboUI;

    // UI
    public GameObject[] ButtonUi;   // 0 : Red, 1 : Blue, 2 : Yellow, 3 : Protect, 6 : Super Protect
    public GameObject[] Heart;      // Hearts of Player's Life
    public Slider ProtectSlider;
    public Text[] tStageInfo;       // 2 ~ 4 : Mission of Stage, 5 ~ 7 : Mission in Result
    public Image[] Mission_Star;    // 0 ~ 2 : Mission of Stage, 3 ~ 5 : Mission in Result
    public Sprite[] Obj_Spr;        // 0 : Mission not Achieved, 1 : Achieved

    // Sound Effect
    public AudioClip[] SE;
    private AudioSource AS;

    // Reference of Instance of this Class
    public static GameManager Call() {
        return instance;
    }

    void Awake() {
        instance = this;
        AS = GetComponent<AudioSource>();
    }

    // Destroy Singleton
    void OnDestroy() {
        instance = null;
    }

    // Called at the Start of Play (Editor : Before the Player exists)
    public void Initialization_ForPlay() {
        iCombo = 0;
        Player = GameObject.FindWithTag("Player");

        // Mission Text and Stars of Stage
        if (AchievementManager.Call() != null) {
            LoadStageName.Call().AchieveText(tStageInfo[2], tStageInfo[3], tStageInfo[4]);

            for (int i = 0; i <= 2; ++i) {
                if (GameInfo.savedata.Achieve[LoadStageName.Call().ThemeNumber - 1, LoadStageName.Call().StageNumber - 1, i] == 0) {
                    Mission_Star[i].sprite = Obj_Spr[0];
                }
                else {
                    Mission_Star[i].sprite = Obj_Spr[1];
                }
            }
        }
    }

    // Player and Components
    public GameObject GetPlayer() {
        if (Player == null) {
            Player = GameObject.FindWithTag("Player");
        }
        return Player;
    }

    public PlayerState GetPlayerState() {
        return GetPlayer().GetComponent<PlayerState>();
    }

    public PlayerMove GetPlayerMove() {
        return GetPlayer().GetComponent<PlayerMove>();
    }

    public Rigidbody2D GetPlayerState_Rigid() {
        return GetPlayer().GetComponent<Rigidbody2D>();
    }

    public Transform GetPlayerTrans() {
        return GetPlayer().transform;
    }

    // Sound Effect (2 : Jump, 3 : Jumping Plat, 4 : Protect, 5 : Fountain, 6 : Bat, 7 : Stone)
    public void TrunOnSE(int _Index) {
        AS.PlayOneShot(SE[_Index]);
    }

    // Display Hearts (iLife + 1)
    public void LifeUi() {
        int iHeart = GetPlayerState().iLife + 1;
        for (int i = 0; i < Heart.Length; ++i) {
            Heart[i].SetActive(i < iHeart);
        }
    }

    // Move Player to Point and Revive
    public void GoToCheckPoint(Transform _Point) {
        GetPlayer().transform.position = _Point.position;
        GetPlayerState().Revive();
    }

    // Combo
    public void AddCombo(int _Num) {
        iCombo += _Num;
        ScoreManager.Call().CountMaxCombo();
        ComboUI.SetComboNumber(iCombo);
    }

    public void BrakeCombo() {
        iCombo = 0;
        ComboUI.ResetNum();
    }

    // Button of the Result : Back to the Stage List of this Theme
    public void ToStageSelect() {
        LoadStageName.Call().ToStageSelct_SetTheme = true;
        BGMManager.Call().PlayBGM(2);
        SceneChanger.Call().LoadScene("StageSelect");
    }

    // Feedback after Death : Sound Effect
    public void DoFail(int _Index) {
        TrunOnSE(_Index);
    }
}
