using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
    private static ScoreManager instance = null; // Singleton

    // Manage Clear Reward
    private GoogleManager Login_Manager; // for Login to Google Play

    // For Game Over
    public GameObject OriginCanvas;
    public GameObject ResultCanvas;

    public Text tMaxCombo;
    public Text tDeadCount;

    // Score
    public int iMaxCombo;   // Max Combo
    public int iDeadCount;  // Dead Count
    public int iHitCount;   // Hit Count
    public int iJumpCount;  // Jump Count
    public int iProtectCount;   // Protect Count

    public bool bGameOver = false;  // True if Game Over

    // Reference of Instance of this Class
    public static ScoreManager Call() {
        return instance;
    }

    void Awake() {
        instance = this;

        // Reference of Login Manager
        Login_Manager = FindObjectOfType<GoogleManager>();
    }

    // Destroy Singleton
    void OnDestroy() {
        instance = null;
    }

    // Count for Max Combo
    public void CountMaxCombo() {
        if (iMaxCombo <= GameManager.Call().iCombo) {
            iMaxCombo = GameManager.Call().iCombo;

        }
    }

    // Count Hit
    public void CountHit() {
        iHitCount++;
    }

    // Count Dead
    public void CountDead() {
        iDeadCount++;
    }

    // Count Jump
    public void JumpCount() {
        iJumpCount++;
    }

    // Count Protect
    public void ProtectCount() {
        iProtectCount++;
    }


    // Game Over -> Display Game Result
    // Adjust Result Text and Achievement View
    public void GameOver() {
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention(_eventName: "stageClear");

        if (LoadStageName.Call().StageNumber == 20) {
            Login_Manager.AddAchieve(LoadStageName.Call().ThemeNumber - 1);
        }

        if (AchievementManager.Call() != null) {
            // Adjust Map Description Text
            AchievementManager.Call().Combo = iMaxCombo;
            AchievementManager.Call().HPCount = FindObjectOfType<PlayerState>().iLife + 1;
            AchievementManager.Call().SetAchievement((StageSelect.ThemeUI)LoadStageName.Call().ThemeNumber - 1, LoadStageName.Call().StageNumber);

            for (int i = 5; i <= 7; ++i) {
                GameManager.Call().tStageInfo[i].text =
                    GameManager.Call().tStageInfo[i - 3].text.Replace("\n", string.Empty);
            }

            for (int i = 3; i <= 5; ++i) {
                int index = i - 3;
                if (GameInfo.savedata.Achieve[LoadStageName.Call().ThemeNumber - 1, LoadStageName.Call().StageNumber - 1, index] == 0) {
                    GameManager.Call().Mission_Star[i].sprite = GameManager.Call().Obj_Spr[0];
                }
                else {
                    GameManager.Call().Mission_Star[i].sprite = GameManager.Call().Obj_Spr[1];
                }
            }
        }

        bGameOver = true;

        OriginCanvas.SetActive(false);
        ResultCanvas.SetActive(true);

        tMaxCombo.text = "MAX COMBO" + " : " + iMaxCombo;

        if (!GameManager.Call().IsBoss && !GameManager.Call().IsBoss2) {
            tDeadCount.text = "Dead" + " : " + iDeadCount;
        }
    }

    // if Game Over!!
    public bool isGameOver() {
        return bGameOver;
    }
}
