/*
 * Builds the title scene's objects through Host.Build, taps the mouse and steps frames until
 * Host.Scene names a loaded scene, then checks the scene, the music clip, PlayerPrefs and sign-in.
 * Tests that launch twice call Host.Reset and build again. The second launch expects the
 * FirstTutorial flag written by the first to still be there, so it goes to the main menu.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The start: the title scene goes to the tutorial the first time and to the main menu after.
public class TitleTests : HostTest
{
    /// <summary>
    /// The music manager gets its AudioSource on the same object before the BGMManager component is
    /// added, and the title's anim field is filled by hand with a fresh Animator.
    /// </summary>
    static void BuildTitle()
    {
        Host.Build(() =>
        {
            Add<DataManager>("DataManager");
            AddSceneChanger();
            var bgm = new GameObject("BGMManager");
            bgm.AddComponent<AudioSource>();
            bgm.AddComponent<BGMManager>();
            Add<GoogleManager>("Login_Manager");
            var title = Add<StartSceneManager>("Title_Main");
            title.anim = title.gameObject.AddComponent<Animator>();
        });
    }

    /// <summary>
    /// Host.Scene is "" until a scene loads. This lets the title run 30 frames, taps, then steps at
    /// most 600 frames. If nothing loads, the asserts see "".
    /// </summary>
    static void TapAndWait()
    {
        Step(30);
        Host.PressMouse(0);
        for (int frame = 0; frame < 600 && Host.Scene == ""; frame++) Host.Step();
    }

    [Fact]
    public void FirstLaunchGoesToTheTutorialThenLaterToTheMainMenu()
    {
        BuildTitle();
        TapAndWait();

        Assert.Equal("Tutorial", Host.Scene);
        Assert.Equal("Sounds/BGM/BGM_1", BGMManager.Call().AS.clip.name);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTutorial"));
        Assert.True(PlayGames.SignedIn);

        // A second launch, now with FirstTutorial at 1, must skip the tutorial.
        Host.Reset();
        BuildTitle();
        TapAndWait();

        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal("Sounds/BGM/BGM_2", BGMManager.Call().AS.clip.name);
        Assert.NotNull(GoogleManager.GetInstance());
    }

    [Fact]
    public void TheMusicManagerOfASceneLoadedAgainGivesWayToTheKeptOne()
    {
        BuildTitle();
        TapAndWait();
        BGMManager kept = BGMManager.Call();
        BGMManager copy = null;
        // Loading "Title" again runs this builder, which makes a second BGMManager beside the kept
        // one.
        Host.SceneBuilders["Title"] = () =>
        {
            var bgm = new GameObject("BGMManager");
            bgm.AddComponent<AudioSource>();
            copy = bgm.AddComponent<BGMManager>();
        };
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Title");
        Step(2);

        // A destroyed Unity object compares equal to null, so this passes once the copy has
        // removed itself.
        Assert.True(copy == null);
        Assert.Same(kept, BGMManager.Call());
        Assert.Equal("Sounds/BGM/BGM_1", kept.AS.clip.name);
    }

    [Fact]
    public void TheTitleWaitsTwoSecondsAfterClosingBeforeItLoads()
    {
        BuildTitle();
        Step(2);
        Host.PressMouse(0);
        Host.Step();
        var anim = SceneChanger.Call().anim;
        Assert.Contains("Close", anim.triggers);

        // 1.9 s finds nothing loaded and 2.1 s finds the tutorial, which brackets the delay at two
        // seconds.
        Host.Run(1.9f);
        Assert.Equal("", Host.Scene);
        Host.Run(0.2f);
        Assert.Equal("Tutorial", Host.Scene);
    }

    [Fact]
    public void ALaunchLoadsTheProgressAndResetsTheDaysCountsOnANewDayOnly()
    {
        // A stored day far in the past is never today, so this launch counts as a new day.
        PlayerPrefs.SetString("today", "20000101");
        PlayerPrefs.SetInt("dailyAdCnt", 3);
        PlayerPrefs.SetInt("HelpCnt2", 4);
        PlayerPrefs.SetInt("ColorGem", 5);
        PlayerPrefs.SetInt("3Theme_Lock", 1);
        PlayerPrefs.SetInt("1-2Combo", 7);
        PlayerPrefs.SetInt("1-2-1Achieve", 1);
        PlayerPrefs.SetString("Sound", "Off");
        Launch();
        // The keys map to the indexes read here, for example "1-2Combo" to Combo[1, 1] and
        // "3Theme_Lock" to Lock[1].
        Assert.Equal(new[] { 5, 1, 7, 1 }, new[] { GameInfo.savedata.ColorGem, GameInfo.savedata.Lock[1], GameInfo.savedata.Combo[1, 1], GameInfo.savedata.Achieve[1, 1, 1] });
        // "Sound" set to "Off" is expected to pause the audio listener.
        Assert.True(AudioListener.pause);
        string today = System.DateTime.Now.ToString("yyyyMMdd");
        Assert.Equal(today, GameInfo.dt);
        Assert.Equal(today, PlayerPrefs.GetString("today", defaultValue: ""));
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { GameInfo.nDailyAdCount, PlayerPrefs.GetInt("dailyAdCnt"), GameInfo.nHelpCnt[2], PlayerPrefs.GetInt("HelpCnt2") });

        PlayerPrefs.SetInt("dailyAdCnt", 2);        // the same day
        PlayerPrefs.SetInt("HelpCnt2", 3);
        // The stored day is now today, so the second launch must keep 2 and 3 rather than reset
        // them.
        Host.Reset();
        Launch();
        Assert.Equal(2, GameInfo.nDailyAdCount);
        Assert.Equal(3, GameInfo.nHelpCnt[2]);
    }
}
