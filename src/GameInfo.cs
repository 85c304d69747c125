using UnityEngine;

// Game-wide data; DataManager loads it from PlayerPrefs at launch
public static class GameInfo
{
    public static SaveData savedata = new SaveData();

    public static string dt;            // Day of the last launch (yyyyMMdd)
    public static int nDailyAdCount;    // Rewarded videos watched today
    public static int[] nHelpCnt = new int[7];  // Times each stage help was shown
}

[System.Serializable]
public class SaveData
{
    public int[,,] Achieve = new int[6, 20, 3];    // [theme, stage - 1, mission]
    public int[,] Combo = new int[6, 20];          // [theme, stage - 1] max combo
    public int[] Lock = new int[5];                // Locks of themes 2 to 6

    public int ColorGem;
    public int STAR;
    public int CurSuccessStage;
    public int HP;
    public int GUARD;

    public int FirstPlay;
    public int FirstTutorial;
    public int FirstUpgrade;
    public int FirstSetting;
    public int StageInfoProgress;

    public string Language;
    public string Sound;
    public string HanMode;

    // Applies the loaded settings: sound "Off" pauses the audio (MenuManager toggles from this state)
    public void DataCall()
    {
        AudioListener.pause = Sound.Equals("Off");
    }
}
