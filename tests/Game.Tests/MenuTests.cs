/*
 * Drives the main menu through its numbered buttons and public methods, and checks what ends up in
 * PlayerPrefs, GameInfo, AdNetwork and PlayGames. Each test calls Launch first and then builds the
 * menu or a stage select on top, because those scenes read the data and managers the launch
 * leaves. Saved writes PlayerPrefs before Launch, standing for earlier play. Relaunch starts the
 * host and save data over but keeps the data folder, so a second launch within one test sees what
 * the first one wrote. MenuScene sets every serialized field of MenuManager, the upgrade machine
 * and two heart buttons by hand. BuildMenu registers it under MainMenu, so a scene change to the
 * menu builds it again.
 */
using GoogleMobileAds;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu: the banner around the settings and the upgrade machine, the rewarded video and its
// daily count, the settings, heart upgrades, and the theme locks of the stage select.
public class MenuTests : HostTest
{
    /// <summary>
    /// These fields are set by MenuScene on each build, so after the scene changer rebuilds the
    /// menu they point at the new objects.
    /// </summary>
    MenuManager menu;
    UpgradeMachine machine;
    GameObject backToRobby;
    UpgradeButton[] hearts;

    // Progress saved by earlier runs, read by the next launch.
    static void Saved(int gems, int stars)
    {
        // Written before Launch, so the launch's DataManager reads these values as saved progress.
        PlayerPrefs.SetInt("FirstPlay", 1);
        PlayerPrefs.SetInt("ColorGem", gems);
        PlayerPrefs.SetInt("STAR", stars);
    }

    // A new run of the player: the last one quit, the title's DataManager loads the saved data again.
    static void Relaunch()
    {
        // Unlike the constructor, this leaves nHelpCnt, dt, the random seed and the data folder as
        // they were. Only the host, the save data and the daily ad count start over.
        Host.Reset();
        GameInfo.savedata = new SaveData();
        GameInfo.nDailyAdCount = 0;
        Launch();
    }

    /// <summary>
    /// Passed as the other object in OnTriggerEnter calls, with a 3D BoxCollider like the machine
    /// and BackToRobby carry.
    /// </summary>
    static GameObject Touch()
    {
        var touch = new GameObject("Touch") { tag = "Touch" };
        touch.AddComponent<BoxCollider>();
        return touch;
    }

    void MenuScene()
    {
        menu = Add<MenuManager>("MenuManager");
        // Each prefab field gets its components added right after Host.Prefab returns it.
        menu.Achievement_Manager = Host.Prefab("Achievement_Manager");
        menu.Achievement_Manager.AddComponent<AchievementManager>();
        menu.Load_Stage_Name = Host.Prefab("Load_Stage_Name");
        menu.Load_Stage_Name.AddComponent<LoadStageName>();
        menu.BGM_Manager = Host.Prefab("BGM_Manager");
        menu.BGM_Manager.AddComponent<AudioSource>();
        menu.BGM_Manager.AddComponent<BGMManager>();
        menu.AdMob_Manager = Host.Prefab("AdMob_Manager");
        menu.AdMob_Manager.AddComponent<AdMobManager>();
        menu.Eff_Touch = Host.Prefab("Eff_Touch");
        // Six panels, all hidden at first. The tests use index 1 for the settings and index 2 for
        // the caution message.
        menu.UI_Panel = Objects("UI_Panel", 6);
        foreach (GameObject panel in menu.UI_Panel) panel.SetActive(false);
        menu.Sp = Sprites("Sp", 4);
        menu.CurCoinText = Many<Text>("CurCoinText", 2);
        menu.BackPanelText = Add<Text>("BackPanelText");
        menu.GoodsPriceText = Many<Text>("GoodsPriceText", 5);
        menu.CautionText = Add<Text>("CautionText");
        menu.Information_Image = Add<Image>("Information_Image");
        menu.UI_Image = Many<Image>("UI_Image", 4);
        AddSceneChanger();
        // Tagged MainCamera so that Camera.main finds it.
        Child("Main Camera", null, "MainCamera").AddComponent<Camera>();

        machine = Add<UpgradeMachine>("UpgradeMachine");
        machine.gameObject.AddComponent<BoxCollider>();
        // BackToRobby starts hidden. Entering the machine shows it, and entering BackToRobby hides
        // it again.
        backToRobby = new GameObject("BackToRobby");
        backToRobby.AddComponent<BoxCollider>();
        backToRobby.AddComponent<BackToRobby>();
        backToRobby.SetActive(false);
        machine.backToRobby = backToRobby;
        var view = new GameObject("UpgradeView");
        view.AddComponent<RectTransform>();
        view.AddComponent<UpgradeView>();
        // Found by name later, where the gem count is expected to be written as x5.
        Add<Text>("Text_ColorGem");

        // One confirm panel and question text are shared by both hearts. The panel stays hidden
        // until a purchase is allowed.
        var confirm = new GameObject("UpgradePanel");
        confirm.SetActive(false);
        var question = Add<Text>("UpgradeText");
        hearts = new UpgradeButton[2];
        for (int i = 0; i < hearts.Length; i++)
        {
            var button = new GameObject("Heart" + (i + 1));
            button.AddComponent<Image>();
            hearts[i] = button.AddComponent<UpgradeButton>();
            // Heart i buys HP level i+1 for 3+3*i gems, so level 1 costs 3 and level 2 costs 6.
            hearts[i].upgradePart = UpgradeButton.UpgradePart._HP;
            hearts[i].UpgradeLevel = i + 1;
            hearts[i].ColorGemRequirednumber = 3 + 3 * i;
            hearts[i].UI_Panel = confirm;
            hearts[i].UpgradeText = question;
        }
    }

    void BuildMenu()
    {
        // Registered so that a later LoadScene("MainMenu") builds this same scene again.
        Host.SceneBuilders["MainMenu"] = MenuScene;
        // Build, then one Step, so the menu's startup code has run before the test clicks
        // anything.
        Host.Build(MenuScene);
        Step();
    }

    [Fact]
    public void TheBannerShowsWhenTheMenuOpensHidesInTheSettingsAndShowsAgainAfter()
    {
        Launch();
        BuildMenu();
        Assert.True(AdNetwork.BannerShown);

        // Button 3 opens the settings panel and hides the banner. Button 2 closes the panel and
        // shows the banner again.
        menu.ClickButton(3);
        Assert.True(menu.UI_Panel[1].activeSelf);
        Assert.False(AdNetwork.BannerShown);

        menu.ClickButton(2);
        Assert.False(menu.UI_Panel[1].activeSelf);
        Assert.True(AdNetwork.BannerShown);
    }

    [Fact]
    public void TheUpgradeMachineHidesTheBannerAndBackToRobbyShowsIt()
    {
        Launch();
        BuildMenu();
        var touch = Touch();

        // Delivers OnTriggerEnter to the machine with touch as the other object, as the physics
        // engine would when the touch collider enters it.
        Host.Trigger("OnTriggerEnter", machine.gameObject, touch);
        Assert.True(machine.bIsUpgrade);
        Assert.True(backToRobby.activeSelf);
        Assert.False(AdNetwork.BannerShown);
        AdMobManager.GetInstance().ShowBanner();    // no banner over the upgrades
        Assert.False(AdNetwork.BannerShown);

        Host.Trigger("OnTriggerEnter", backToRobby, touch);
        Assert.False(machine.bIsUpgrade);
        Assert.False(backToRobby.activeSelf);
        Assert.True(AdNetwork.BannerShown);
    }

    [Fact]
    public void TheRewardedVideoGivesAGemAndCountsForTheDay()
    {
        Launch();
        BuildMenu();
        Assert.Equal("AdMobManager", AdMobManager.GetInstance().name);

        // With no saved gems, one video brings ColorGem from 0 to 1, shown on CurCoinText[0]. The
        // daily count becomes 1 in both GameInfo and the dailyAdCnt key.
        menu.ShowAD();
        Assert.Equal(1, PlayerPrefs.GetInt("ColorGem"));
        Assert.Equal("1", menu.CurCoinText[0].text);
        Assert.Equal(1, GameInfo.nDailyAdCount);
        Assert.Equal(1, PlayerPrefs.GetInt("dailyAdCnt"));
    }

    [Fact]
    public void AHeartLevelIsBoughtWithGemsOnlyWhenAffordableAndNext()
    {
        // 8 gems is enough for level 1 at 3 gems. That leaves 5, which is short of level 2's 6.
        Saved(gems: 8, stars: 0);
        Launch();
        BuildMenu();
        GameObject confirm = hearts[0].UI_Panel;

        hearts[1].Upgrade();                        // level 2 (6 gems) before level 1
        Assert.False(confirm.activeSelf);
        // UpgradePop(0) is the confirm. With the panel never opened it buys nothing, so HP stays
        // 0.
        menu.UpgradePop(0);
        Assert.Equal(0, PlayerPrefs.GetInt("HP"));

        hearts[0].Upgrade();
        Assert.True(confirm.activeSelf);
        Assert.True(menu.bUiSwitch);
        menu.UpgradePop(0);
        Assert.False(confirm.activeSelf);
        Assert.False(menu.bUiSwitch);
        // Level 1 costs 3 gems, and 8-3 leaves 5. The 5 shows in the coin text and in
        // Text_ColorGem, and the caution text reports completion.
        Assert.Equal(1, PlayerPrefs.GetInt("HP"));
        Assert.Equal(5, PlayerPrefs.GetInt("ColorGem"));
        Assert.Equal("5", menu.CurCoinText[0].text);
        Assert.Equal("x5", GameObject.Find("Text_ColorGem").GetComponent<Text>().text);
        Assert.Equal("Upgrade Completed!!", menu.CautionText.text);

        hearts[1].Upgrade();                        // next now, but 6 gems and only 5
        Assert.False(confirm.activeSelf);
        menu.UpgradePop(0);
        Assert.Equal(1, PlayerPrefs.GetInt("HP"));
        Assert.Equal(5, PlayerPrefs.GetInt("ColorGem"));
    }

    [Fact]
    public void AThemeUnlocksOnceWhenEnoughStarsAreSaved()
    {
        // 30 stars is enough for theme 2's lock but below the 80 that theme 3 needs.
        Saved(gems: 0, stars: 30);
        ThemeSelect sewer = null, forest = null;
        // A local builder, so both launches build the same stage select. sewer and forest are
        // reassigned on each build.
        void StageSelectScene()
        {
            AddSceneChanger();
            Add<StageSelect>("StageSelect");
            sewer = Add<ThemeSelect>("Theme2");
            sewer.themeUI = ThemeSelect.ThemeUI._Theme_2;
            forest = Add<ThemeSelect>("Theme3");
            forest.themeUI = ThemeSelect.ThemeUI._Theme_3;
            foreach (ThemeSelect theme in new[] { sewer, forest })
                Child("Lock", theme.transform).AddComponent<Animator>();
        }
        // Looks the lock up on each call, so it finds the child of the latest build.
        Animator Lock(ThemeSelect theme) => theme.transform.Find("Lock").GetComponent<Animator>();

        Launch();
        Host.Build(StageSelectScene);
        Step();
        // The first build with enough stars saves 2Theme_Lock as 1 and fires Open once.
        Assert.Equal(1, PlayerPrefs.GetInt("2Theme_Lock"));
        Assert.Equal(new[] { "Open" }, Lock(sewer).triggers);
        Assert.Equal(0, PlayerPrefs.GetInt("3Theme_Lock"));     // needs 80
        Assert.Empty(Lock(forest).triggers);

        // After a relaunch, the saved flag hides theme 2's lock without firing Open again. Theme
        // 3's lock stays shown.
        Relaunch();
        Host.Build(StageSelectScene);
        Step();
        Assert.Empty(Lock(sewer).triggers);
        Assert.False(Lock(sewer).gameObject.activeSelf);
        Assert.True(Lock(forest).gameObject.activeSelf);
    }

    [Fact]
    public void TheSettingsKeepSoundLanguageAndHandAcrossMenusAndLaunches()
    {
        Launch();
        BuildMenu();
        // Before any setting is touched, the price shows in USD.
        Assert.Equal("USD 2.06", menu.GoodsPriceText[0].text);
        // Button 3 opens the settings and 6 turns the sound off. Buttons 7 and 4 change the
        // language and the hand, and the price follows the language into won.
        menu.ClickButton(3);
        menu.ClickButton(6);
        menu.ClickButton(7);
        menu.ClickButton(4);
        Assert.True(AudioListener.pause);
        Assert.Equal("₩2,200", menu.GoodsPriceText[0].text);
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.Equal("Korea", PlayerPrefs.GetString("Language"));
        Assert.Equal("LeftHand", PlayerPrefs.GetString("HandMode"));
        menu.ClickButton(2);

        SceneChanger.Call().LoadScene("MainMenu");  // back to the menu in the same run
        Step(2);
        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal("₩2,200", menu.GoodsPriceText[0].text);

        Relaunch();
        // The saved sound setting is applied by the launch, before the menu is built.
        Assert.True(AudioListener.pause);
        BuildMenu();
        // Reopening the settings shows the saved choices: sprite 0 and sprite 3 on the first two
        // images, and a fully opaque third image.
        menu.ClickButton(3);
        Assert.Same(menu.Sp[0], menu.UI_Image[0].sprite);
        Assert.Same(menu.Sp[3], menu.UI_Image[1].sprite);
        Assert.Equal(1f, menu.UI_Image[2].color.a);
        Assert.Equal("₩2,200", menu.GoodsPriceText[0].text);
    }

    [Fact]
    public void TheCloudSaveBringsBackTheSavedGemsAndSettingsInALaterRunAndEachCallShowsItsResult()
    {
        // 7 gems and 4 stars are saved locally, before any cloud save exists.
        Saved(gems: 7, stars: 4);
        Launch();
        BuildMenu();
        var events = Add<UnityEngine.EventSystems.EventSystem>("EventSystem");

        menu.ClickButton(17);                       // nothing saved yet
        Assert.Equal("Load Failed", menu.CautionText.text);
        Assert.True(menu.UI_Panel[2].activeSelf);
        // A failed load leaves the local save data as it was.
        Assert.Equal(7, GameInfo.savedata.ColorGem);

        // Button 16 saves to the cloud after the sound change, and 15 opens the achievements view
        // once.
        menu.ClickButton(8);
        menu.ClickButton(6);                        // sound off
        menu.ClickButton(16);
        Assert.Equal("Save Completed!!", menu.CautionText.text);
        Assert.True(menu.UI_Panel[2].activeSelf);
        // The EventSystem is left enabled once the save has finished.
        Assert.True(events.enabled);
        menu.ClickButton(15);
        Assert.Equal(1, GooglePlayGames.PlayGames.AchievementsViewOpened);

        PlayerPrefs.SetInt("ColorGem", 1);          // spent and sound back on after the save
        PlayerPrefs.SetString("Sound", "On");
        // The relaunch reads the changed local values: 1 gem, and the sound on.
        Relaunch();
        BuildMenu();
        Assert.Equal("1", menu.CurCoinText[0].text);
        Assert.False(AudioListener.pause);

        menu.ClickButton(17);                       // the run's first cloud call
        Assert.Equal("Load Completed!!", menu.CautionText.text);
        Assert.True(menu.UI_Panel[2].activeSelf);
        // The cloud copy from the first run replaces the local values: gems back to 7, stars 4,
        // and Sound Off with the listener paused again.
        Assert.Equal(7, GameInfo.savedata.ColorGem);
        Assert.Equal(7, PlayerPrefs.GetInt("ColorGem"));
        Assert.Equal(4, PlayerPrefs.GetInt("STAR"));
        Assert.Equal("7", menu.CurCoinText[0].text);
        Assert.Equal("4", menu.CurCoinText[1].text);
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.True(AudioListener.pause);
        menu.ClickButton(6);                        // sound on again
        Assert.False(AudioListener.pause);
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
    }

    [Fact]
    public void ChoosingAnOpenStageAndPlayLoadsItsSceneWithItsMusic()
    {
        // 60 stages cleared and 100 stars saved. Stage numbers run 20 per theme, so theme 3 stage
        // 19 is 59, stage 20 is 60, and theme 4 stage 1 is 61.
        PlayerPrefs.SetInt("CurSuccessStage", 60);
        Saved(gems: 0, stars: 100);
        Launch();
        BuildMenu();
        var select = Add<StageSelect>("StageSelect");
        // StageInfo's object gets a RectTransform before the StageInfo component is added.
        var info = Child("StageInfo", null).AddComponent<RectTransform>().gameObject.AddComponent<StageInfo>();
        info.StarObject = Many<Image>("Star", 6);
        info.BigStarSpr = Sprites("Big", 2);
        info.SmallStarSpr = Sprites("Small", 2);
        info.StageText = Add<Text>("StageText");
        info.AchieveText = Many<Text>("Mission", 3);
        info.Combo = Add<Text>("Combo");
        info.Btn_Exit = new GameObject("Exit");
        menu.stageInfo = info;
        var play = Add<PlayButton>("PlayButton");
        // One Step so the stage select, the info and the play button run their startup before
        // CurTheme is set.
        Host.Step();
        select.CurTheme = StageSelect.ThemeUI._Theme_3;

        StageButton(19).SetSelectStage();                // theme 3 opens after stage 40: 59 and 60 are open
        Assert.Equal(19, select.SelectStage);
        StageButton(20).SetSelectStage();
        Assert.Equal(20, select.SelectStage);
        // Theme 3 stage 20 is shown as 3-20 and picks the data file Data_3_20.
        Assert.Equal("3-20", info.StageText.text);
        Assert.Equal("Data_3_20", LoadStageName.Call().LoadDataFileName);
        select.CurTheme = StageSelect.ThemeUI._Theme_4;
        StageButton(1).SetSelectStage();                 // 61: locked
        // Choosing the locked stage leaves the selection at 20.
        Assert.Equal(20, select.SelectStage);
        select.CurTheme = StageSelect.ThemeUI._Theme_3;

        // Play switches the music to BGM_7 and starts the Close animation. After 2.1 seconds the
        // scene is Boss_Golem, and LoadStageName keeps theme 3 and stage 20.
        play.PlayStage();
        Assert.Equal("Sounds/BGM/BGM_7", BGMManager.Call().AS.clip.name);
        Assert.Contains("Close", SceneChanger.Call().anim.triggers);
        Host.Run(2.1f);
        Assert.Equal("Boss_Golem", Host.Scene);
        Assert.Equal(3, LoadStageName.Call().ThemeNumber);
        Assert.Equal(20, LoadStageName.Call().StageNumber);
    }
}
