/*
 * Signs in to Google Play Games, unlocks per-theme achievements, and saves or loads
 * GameInfo.savedata to the cloud as BinaryFormatter bytes. While a save or load is in flight, the
 * scene's EventSystem is switched off so no UI can be pressed; the callback turns it back on, then
 * shows an English or Korean result on MenuManager's caution text. A successful load replaces
 * GameInfo.savedata, writes every field back to PlayerPrefs, re-applies the sound setting and
 * refreshes the coin display, in that order. GetInstance falls back to a scene search when the
 * static reference is empty.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;

// Google Play Games: sign-in, achievements and the cloud save. Lives on the title's "Login_Manager"
// object and across scenes.
public class GoogleManager : MonoBehaviour
{
    private static GoogleManager instance = null;

    /// <summary>
    /// Indexed directly by the _ThemeIndex given to AddAchieve, so an index past the array's end
    /// throws.
    /// </summary>
    public string[] AchievementID;  // achievement of clearing the last stage, by theme

    [HideInInspector]
    public bool bLoginSwitch;
    [HideInInspector]
    public EventSystem EventSys;            // the scene's EventSystem, off while a cloud call runs
    [HideInInspector]
    public string ColorGem_ForCallBack = "Setting";     // where the result of a cloud call is shown

    private const string SaveName = "savedata";

    public static GoogleManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<GoogleManager>();
        }
        return instance;
    }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        instance = null;
    }

    // Signs in, then the title closes and goes on to its next scene whatever the answer
    public void LoginGPGS(StartSceneManager _StartScene)
    {
        // Invoke finds "ToNextScene" by name on _StartScene, so renaming that method stops the
        // title from moving on without any compile error.
        PlayGames.SignIn(success =>
        {
            Debug.Log("GPGS login : " + success);
            _StartScene.Close();
            _StartScene.Invoke("ToNextScene", 2.0f);
        });
    }

    public void AddAchieve(int _ThemeIndex)
    {
        PlayGames.UnlockAchievement(AchievementID[_ThemeIndex]);
    }

    public void ShowAchieve()
    {
        PlayGames.ShowAchievements();
    }

    public void CallSaveData()
    {
        // Input stays off until the cloud callback runs; the callback turns it back on before any
        // message is shown.
        SetEventSystem(false);
        MemoryStream stream = new MemoryStream();
        // The bytes follow SaveData's serialized field layout, and CallLoadData turns them back
        // into the same type.
        new BinaryFormatter().Serialize(stream, GameInfo.savedata);
        PlayGames.Save(SaveName, stream.ToArray(), success =>
        {
            SetEventSystem(true);
            ShowResult(success ? "Save Completed!!" : "Save Failed", success ? "저장 완료!!" : "저장 실패");
        });
    }

    public void CallLoadData()
    {
        SetEventSystem(false);
        PlayGames.Load(SaveName, (success, data) =>
        {
            SetEventSystem(true);
            if (success)
            {
                // GameInfo.savedata is replaced by a new object, so code reading it afterwards
                // sees the loaded values.
                GameInfo.savedata = (SaveData)new BinaryFormatter().Deserialize(new MemoryStream(data));
                SaveToPlayerPrefs(GameInfo.savedata);
                GameInfo.savedata.DataCall();
                if (MenuManager.Call() != null)
                {
                    MenuManager.Call().SetCoin();
                }
            }
            ShowResult(success ? "Load Completed!!" : "Load Failed", success ? "불러오기 완료!!" : "불러오기 실패");
        });
    }

    void SetEventSystem(bool _On)
    {
        // Found lazily and cached; when the scene has no EventSystem, both calls do nothing.
        if (EventSys == null)
        {
            EventSys = FindObjectOfType<EventSystem>();
        }
        if (EventSys != null)
        {
            EventSys.enabled = _On;
        }
    }

    void ShowResult(string _English, string _Korea)
    {
        if (ColorGem_ForCallBack == "Setting" && MenuManager.Call() != null)
        {
            // Only a Language of exactly "English" picks the English text; any other value gives
            // the Korean one. Language must not be null.
            MenuManager.Call().CautionText.text = GameInfo.savedata.Language.Equals("English") ? _English : _Korea;
            MenuManager.Call().UI_Panel[2].SetActive(true);
        }
    }

    // The same keys DataManager reads at launch
    static void SaveToPlayerPrefs(SaveData _Data)
    {
        PlayerPrefs.SetInt("FirstPlay", _Data.FirstPlay);
        PlayerPrefs.SetInt("FirstTutorial", _Data.FirstTutorial);
        PlayerPrefs.SetInt("FirstUpgrade", _Data.FirstUpgrade);
        PlayerPrefs.SetInt("FirstSetting", _Data.FirstSetting);
        PlayerPrefs.SetInt("StageInfoProgress", _Data.StageInfoProgress);
        PlayerPrefs.SetInt("HP", _Data.HP);
        PlayerPrefs.SetInt("GUARD", _Data.GUARD);
        PlayerPrefs.SetInt("ColorGem", _Data.ColorGem);
        PlayerPrefs.SetInt("STAR", _Data.STAR);
        PlayerPrefs.SetInt("CurSuccessStage", _Data.CurSuccessStage);
        PlayerPrefs.SetString("HandMode", _Data.HanMode);
        PlayerPrefs.SetString("Language", _Data.Language);
        PlayerPrefs.SetString("Sound", _Data.Sound);
        for (int i = 0; i <= 4; i++)
        {
            // The int sum runs before the string join: Lock[0] goes to "2Theme_Lock" and Lock[4]
            // to "6Theme_Lock".
            PlayerPrefs.SetInt(i + 2 + "Theme_Lock", _Data.Lock[i]);
        }
        for (int _ThemeNum = 0; _ThemeNum <= 5; _ThemeNum++)
        {
            for (int _StageNum = 1; _StageNum <= 20; _StageNum++)
            {
                // Theme is 0-based and stage 1-based in the keys: Combo[0, 0] goes to "0-1Combo"
                // and Achieve[0, 0, 2] to "0-1-2Achieve", giving 120 combo and 360 mission keys.
                PlayerPrefs.SetInt(_ThemeNum + "-" + _StageNum + "Combo", _Data.Combo[_ThemeNum, _StageNum - 1]);
                for (int _Index = 0; _Index < 3; _Index++)
                {
                    PlayerPrefs.SetInt(_ThemeNum + "-" + _StageNum + "-" + _Index + "Achieve", _Data.Achieve[_ThemeNum, _StageNum - 1, _Index]);
                }
            }
        }
    }
}
