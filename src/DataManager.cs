/*
 * At start, copies saved progress and settings from PlayerPrefs into GameInfo.savedata, using
 * defaults on a first run. Daily counters are kept per calendar date: a stored date other than
 * today zeroes the ad count and the seven help counters. Theme locks come from keys 2Theme_Lock
 * through 6Theme_Lock, since i + 2 is added before the string is joined. Per-stage combo and
 * achievement values are then loaded, DataCall runs, and the screen is set to fullscreen 1920x1080
 * with sleep disabled.
 */
using UnityEngine;
using System;

public class DataManager : MonoBehaviour {
	void Start ()
    {
        GameInfo.savedata.FirstPlay = PlayerPrefs.GetInt("FirstPlay", defaultValue: 0);
        GameInfo.savedata.FirstTutorial = PlayerPrefs.GetInt("FirstTutorial", defaultValue: 0);
        GameInfo.savedata.FirstUpgrade = PlayerPrefs.GetInt("FirstUpgrade", defaultValue: 0);
        GameInfo.savedata.FirstSetting = PlayerPrefs.GetInt("FirstSetting", defaultValue: 0);
        GameInfo.savedata.StageInfoProgress = PlayerPrefs.GetInt("StageInfoProgress", defaultValue: 0);

        GameInfo.savedata.HP         = PlayerPrefs.GetInt("HP", defaultValue: 0);
        GameInfo.savedata.GUARD = PlayerPrefs.GetInt("GUARD", defaultValue: 0);
        GameInfo.savedata.ColorGem   = PlayerPrefs.GetInt("ColorGem", defaultValue: 0);
        GameInfo.savedata.STAR       = PlayerPrefs.GetInt("STAR", defaultValue: 0);
        // Progress starts at stage 1 rather than 0.
        GameInfo.savedata.CurSuccessStage = PlayerPrefs.GetInt("CurSuccessStage", defaultValue: 1);
        GameInfo.savedata.HanMode = PlayerPrefs.GetString("HandMode", defaultValue: "RightHand");
        GameInfo.savedata.Language = PlayerPrefs.GetString("Language", defaultValue: "English");
        GameInfo.savedata.Sound = PlayerPrefs.GetString("Sound", defaultValue: "On");
        string today = System.DateTime.Now.ToString("yyyyMMdd");
        // With no saved date the default is today, so a first run takes the same-day branch.
        string saveDay = PlayerPrefs.GetString("today", defaultValue: today);
        GameInfo.dt = saveDay;
        GameInfo.nDailyAdCount = PlayerPrefs.GetInt("dailyAdCnt", defaultValue: 0);
        // A new date zeroes and saves the ad count and the help counters that Stage_Tutorial_Info
        // uses to show each manual at most five times.
        if (!GameInfo.dt.Equals(today))
        {
            GameInfo.dt = System.DateTime.Now.ToString("yyyyMMdd");
            PlayerPrefs.SetString("today", GameInfo.dt);
            GameInfo.nDailyAdCount = 0;
            PlayerPrefs.SetInt("dailyAdCnt", GameInfo.nDailyAdCount);
            for(int i = 0; i < 7; i++)
            {
                GameInfo.nHelpCnt[i] = 0;
                PlayerPrefs.SetInt("HelpCnt" + i, GameInfo.nHelpCnt[i]);
            }
        }
        else
        {
            // On the same day, the values are written back unchanged and the help counters are
            // reloaded.
            PlayerPrefs.SetString("today", GameInfo.dt);
            PlayerPrefs.SetInt("dailyAdCnt", GameInfo.nDailyAdCount);
            for(int i= 0; i < 7; i++)
            {
                GameInfo.nHelpCnt[i] = PlayerPrefs.GetInt("HelpCnt" + i, defaultValue: 0);
            }
        }

        // defaultValue를 0으로 설정 -> 락.. / 1 -> 언락
        for (int i= 0; i<=4; i++)
            GameInfo.savedata.Lock[i] = PlayerPrefs.GetInt(i + 2 + "Theme_Lock");
                                                          // 1.밸류에는 이름값이 들어가다보니 Value = PlayerPrefs.GetInt("Value%d") 이런 식으로 안해줘도 되는 게고
        for(int _ThemeNum = 0; _ThemeNum <= 5; _ThemeNum++)
        {
            // Covers themes 0 to 5 and stages 1 to 20, with each stage stored at its number minus
            // 1.
            for(int _StageNum = 1; _StageNum <= 20; _StageNum++)
            {
                // Example: theme 2, stage 5 reads key "2-5Combo" into Combo[2, 4].
                string _Value = _ThemeNum + "-" + _StageNum + "Combo";
                GameInfo.savedata.Combo[_ThemeNum, _StageNum - 1] = PlayerPrefs.GetInt(_Value, defaultValue: 0);

                for(int _Index = 0; _Index < 3; _Index++)
                {
                    // Example: "2-5-0Achieve" fills Achieve[2, 4, 0]; Stage_Tutorial_Info reads
                    // theme 1 at index 0.
                    string _IndexValue = _ThemeNum + "-" + _StageNum + "-" + _Index + "Achieve";
                    GameInfo.savedata.Achieve[_ThemeNum, _StageNum - 1, _Index] = PlayerPrefs.GetInt(_IndexValue, defaultValue: 0);
                }
                
            }
        }

        GameInfo.savedata.DataCall();
        Screen.SetResolution(1920, 1080, true);
        // Keeps the screen on while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }



}
