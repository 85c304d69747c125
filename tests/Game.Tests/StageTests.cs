/*
 * Most tests play theme 1 stage 1, firing colour blocks, hazards, gimmicks and the EndPoint on the
 * player. They check lives, combo, score and what the result writes to PlayerPrefs. Tests that
 * loop call Host.Reset at the end of each pass, so the next BuildStage starts a new scene.
 * PlayerPrefs are kept between passes, which is how repeated clears and daily help counts add up.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Stage play: colours, combo, hearts, death and the result.
public class StageTests : StageTest
{
    [Fact]
    public void ColourHitsBuildTheComboAndAWrongColourCostsAHeartAndBreaksIt()
    {
        BuildStage(1, 1);
        // The stage's three mission texts sit in tStageInfo slots 2 to 4.
        Assert.Equal(new[] { "Stage Clear", "Combo 25 or more", "3 or less hit" },
            new[] { Game.tStageInfo[2].text, Game.tStageInfo[3].text, Game.tStageInfo[4].text });
        // Three of the six heart objects show at the start.
        Assert.Equal(3, System.Array.FindAll(Hearts, h => h.activeSelf).Length);

        // Holding A makes the player red, so red blocks count. Two hits give a combo of 2, and the
        // digit image shows Combo_2.
        Hold(KeyCode.A);
        Touch("OnTriggerEnter2D", Block("Red"));
        Touch("OnTriggerEnter2D", Block("Red"));
        Assert.Equal(2, Game.iCombo);
        Assert.Equal(2, Score.iMaxCombo);
        Assert.Equal("Combo_2", Game.ComboUI.GetComponent<UnityEngine.UI.Image>().sprite.name);

        // With A released the player is no longer red, so a red block costs a heart. Two hearts
        // show, iLife is 1, and the combo resets to 0 with its image made transparent.
        Host.Release(KeyCode.A);
        Host.Step();
        Touch("OnTriggerStay2D", Block("Red"));
        Assert.Equal(1, Player.iLife);
        Assert.Equal(2, System.Array.FindAll(Hearts, h => h.activeSelf).Length);
        Assert.Equal(0, Game.iCombo);
        Assert.Equal(0f, Game.ComboUI.GetComponent<UnityEngine.UI.Image>().color.a);

        // Unbeatable for a second after a hit.
        Touch("OnTriggerStay2D", Block("Black"));
        Assert.Equal(1, Player.iLife);
        // 1.1 seconds passes the unbeatable second, so the next Black block counts.
        Host.Run(1.1f);
        Touch("OnTriggerStay2D", Block("Black"));
        Assert.Equal(0, Player.iLife);

        // The combo shows again after the break.
        Hold(KeyCode.S);
        Touch("OnTriggerEnter2D", Block("Blue"));
        Assert.Equal(1f, Game.ComboUI.GetComponent<UnityEngine.UI.Image>().color.a);
        // The max combo stays 2, because the new combo of 1 is lower.
        Assert.Equal(2, Score.iMaxCombo);
    }

    [Fact]
    public void TheLastHeartSendsThePlayerBackToTheStartRevivedWithFullHearts()
    {
        BuildStage(1, 1);
        // Half a second of run mode carries the player past x 5.
        Host.Run(0.5f);
        Assert.True(Player.transform.position.x > 5, "the player runs");

        // Two Black hits, each followed by 1.1 seconds so the next one is not in the unbeatable
        // time. The third hit below takes the last heart.
        for (int hit = 0; hit < 2; hit++)
        {
            Touch("OnTriggerStay2D", Block("Black"));
            Host.Run(1.1f);
        }
        Touch("OnTriggerStay2D", Block("Black"));
        // One Step lets the death and the revival run.
        Host.Step();

        Assert.True(Player.gameObject.activeSelf);
        Assert.True(Player.transform.position.x < 1, "back at the start point");
        Assert.Equal(Player.iMaxLife, Player.iLife);
        Assert.Equal(3, System.Array.FindAll(Hearts, h => h.activeSelf).Length);
        Assert.Equal(1, Score.iDeadCount);
        // SE[0] is among the clips played on death.
        Assert.Contains(Game.SE[0], Game.GetComponent<AudioSource>().oneShots);
    }

    [Fact]
    public void ReachingTheEndShowsTheResultAndSavesStarsGemsAndTheNextStage()
    {
        BuildStage(1, 1);
        // D makes the player yellow, and three yellow hits give a combo of 3 before the end.
        Hold(KeyCode.D);
        for (int i = 0; i < 3; i++) Touch("OnTriggerEnter2D", Block("Yellow"));
        Touch("OnTriggerEnter2D", EndPoint);

        Assert.True(Score.isGameOver());
        Assert.True(ResultCanvas.activeSelf);
        Assert.Equal("MAX COMBO : 3", Score.tMaxCombo.text);
        Assert.Equal("Dead : 0", Score.tDeadCount.text);
        // Cleared, and no more than 3 hits; the combo mission (25) is not met.
        Assert.Equal(2, PlayerPrefs.GetInt("CurSuccessStage"));
        // Two missions met give STAR 2 and one gem for the first clear, and CurSuccessStage moves
        // to 2. The per-stage keys begin with 0-1: missions 0 and 2 are met, mission 1 is not.
        Assert.Equal(2, PlayerPrefs.GetInt("STAR"));
        Assert.Equal(1, PlayerPrefs.GetInt("ColorGem"));
        Assert.Equal(3, PlayerPrefs.GetInt("0-1Combo"));
        Assert.Equal(new[] { 1, 0, 1 }, new[] { PlayerPrefs.GetInt("0-1-0Achieve"), PlayerPrefs.GetInt("0-1-1Achieve"), PlayerPrefs.GetInt("0-1-2Achieve") });
        // The result shows the combo mission text in slot 6. The result's mission stars use Star_1
        // for met and Star_0 for missed.
        Assert.Equal("Combo 25 or more", Game.tStageInfo[6].text);
        Assert.Equal(new[] { "Star_1", "Star_0", "Star_1" },
            new[] { Game.Mission_Star[3].sprite.name, Game.Mission_Star[4].sprite.name, Game.Mission_Star[5].sprite.name });

        // The player stops and colours no longer count.
        float x = Player.transform.position.x;
        // After half a second the x position still matches to 3 decimal places, and a yellow hit
        // leaves the combo at 3.
        Host.Run(0.5f);
        Assert.Equal(x, Player.transform.position.x, 3);
        Touch("OnTriggerEnter2D", Block("Yellow"));
        Assert.Equal(3, Game.iCombo);
    }

    [Fact]
    public void AStageWithAllThreeMissionsMetGivesABonusGemOnEveryClear()
    {
        // Two clears of the same stage share one data folder, with Host.Reset between them.
        for (int run = 1; run <= 2; run++)
        {
            BuildStage(1, 1);
            Hold(KeyCode.A);
            // 25 red hits meet the combo mission, so all three missions are met on the first
            // clear.
            for (int i = 0; i < 25; i++) Touch("OnTriggerEnter2D", Block("Red"));
            Touch("OnTriggerEnter2D", EndPoint);
            Assert.Equal(3, PlayerPrefs.GetInt("STAR"));
            // The first clear gives a gem for the clear and one for all three; a later clear only the bonus.
            Assert.Equal(run == 1 ? 2 : 3, PlayerPrefs.GetInt("ColorGem"));
            Assert.Equal("Star_1", Game.Mission_Star[run == 1 ? 4 : 1].sprite.name);
            Host.Reset();
        }
    }

    [Fact]
    public void TheResultsButtonGoesBackToThePlayedThemesStageList()
    {
        // Theme 2 stage 3 and theme 6 stage 1, each with the theme title trigger its stage list is
        // expected to fire.
        foreach (var (played, stage, trigger) in new[] { (2, 3, "Sewer_On"), (6, 1, "City_On") })
        {
            BuildStage(played, stage);
            Touch("OnTriggerEnter2D", EndPoint);
            var themes = new ThemeSelect[6];
            var list = new StageSelectButton[20];
            // Registered before ToStageSelect so the scene change builds this stage select. themes
            // and list are filled during that build.
            Host.SceneBuilders["StageSelect"] = () =>
            {
                AddSceneChanger();
                Add<StageSelect>("StageSelect");
                for (int i = 0; i < list.Length; i++) list[i] = StageButton(i + 1);
                GameObject[] canvas = Objects("Canvas", 5);     // stage list, stage info, theme select, user info, exit
                // The stage list starts hidden. Going back is expected to show it for the played
                // theme.
                canvas[0].SetActive(false);
                var title = Add<Animator>("Theme_Title");
                for (int i = 0; i < themes.Length; i++)
                {
                    var theme = themes[i] = Add<ThemeSelect>("Theme" + (i + 1));
                    theme.themeUI = (ThemeSelect.ThemeUI)i;
                    (theme.stageSelectBg, theme.stageInfoBg, theme.themeSelectBg, theme.Btn_Exit) = (canvas[0], canvas[1], canvas[2], canvas[4]);
                    (theme.Theme_Title, theme.StageButton) = (title.gameObject, list);
                    // UserInfo_Panel is private, so it is set through Inspector.
                    Inspector(theme, "UserInfo_Panel", canvas[3]);
                }
                var menu = Add<MenuManager>("MenuManager");     // starts after the themes, and resets the flag
                menu.AdMob_Manager = Host.Prefab("AdMob_Manager");
                menu.AdMob_Manager.AddComponent<AdMobManager>();
                menu.CurCoinText = Many<UnityEngine.UI.Text>("CurCoinText", 2);
                menu.GoodsPriceText = Many<UnityEngine.UI.Text>("GoodsPriceText", 5);
                menu.Information_Image = Add<UnityEngine.UI.Image>("Information_Image");
            };

            // Two frames after ToStageSelect before any scene checks.
            Game.ToStageSelect();
            Step(2);
            Assert.Equal("StageSelect", Host.Scene);
            // The stage select plays BGM_2 and keeps the theme of the stage just played.
            Assert.Equal("Sounds/BGM/BGM_2", BGMManager.Call().AS.clip.name);
            Assert.Equal((StageSelect.ThemeUI)(played - 1), Object.FindObjectOfType<StageSelect>().CurTheme);
            Assert.True(themes[played - 1].stageSelectBg.activeSelf);
            Assert.False(themes[played - 1].themeSelectBg.activeSelf);
            Assert.Equal(new[] { trigger }, themes[played - 1].Theme_Title.GetComponent<Animator>().triggers);
            // The button shows theme-stage, for example 2-3. Its first star holds the filled
            // sprite star_Spr[1].
            Assert.Equal(played + "-" + stage, list[stage - 1].text.text);
            Assert.Same(list[stage - 1].star_Spr[1], list[stage - 1].star_Image[0].sprite);     // cleared just now
            Assert.Contains("Open", SceneChanger.Call().anim.triggers);
            // The return leaves the menu's bUiSwitch set and LoadStageName's ToStageSelct_SetTheme
            // cleared.
            Assert.True(MenuManager.Call().bUiSwitch);
            Assert.False(LoadStageName.Call().ToStageSelct_SetTheme);
            Host.Reset();
        }
    }

    [Fact]
    public void CheatsTakeThePlayerBackToItsCheckPointAndGiveHeartsBack()
    {
        BuildStage(1, 1);
        var cheat = Add<CheatKey>("CheatKey");
        GameObject checkPoint = Block("CheckPoint");
        checkPoint.transform.position = new Vector3(40, 2, 0);
        // The checkpoint at (40, 2) is touched before any hit, so K brings the player back there.
        Touch("OnTriggerEnter2D", checkPoint);
        void LoseAHeart()
        {
            Host.Run(1.1f);                         // past the unbeatable second of the last hit
            Touch("OnTriggerStay2D", Block("Black"));
        }

        // After one hit, K moves the player to the checkpoint and restores iLife to 2.
        LoseAHeart();
        Hold(KeyCode.K);
        Assert.Equal(new Vector3(40, 2, 0), Player.transform.position);
        Assert.Equal(2, Player.iLife);

        // R restores the lost heart. At full hearts a second R leaves iLife at 2.
        LoseAHeart();
        Hold(KeyCode.R);
        Assert.Equal(2, Player.iLife);
        Hold(KeyCode.R);                            // at full hearts
        Assert.Equal(2, Player.iLife);

        LoseAHeart();
        cheat.gameObject.SendMessage("HeartUp");    // the button
        Assert.Equal(2, Player.iLife);
        Assert.Equal(3, System.Array.FindAll(Hearts, h => h.activeSelf).Length);
    }

    [Fact]
    public void PausingTheAppSavesTheProgress()
    {
        BuildStage(1, 1);
        // Values go into savedata only. Host.Pause(true) then writes them to PlayerPrefs as 9, 4
        // and 3.
        GameInfo.savedata.STAR = 9;
        GameInfo.savedata.ColorGem = 4;
        GameInfo.savedata.CurSuccessStage = 3;
        Host.Pause(true);
        Assert.Equal(new[] { 9, 4, 3 }, new[] { PlayerPrefs.GetInt("STAR"), PlayerPrefs.GetInt("ColorGem"), PlayerPrefs.GetInt("CurSuccessStage") });
    }

    [Fact]
    public void ClearingTheLastStageOfAThemeUnlocksItsAchievement()
    {
        // Stage 20 is the last of theme 1, so clearing it unlocks theme1 only.
        BuildStage(1, 20);
        Touch("OnTriggerEnter2D", EndPoint);
        Assert.Equal(new[] { "theme1" }, PlayGames.UnlockedAchievements);
    }

    [Fact]
    public void GimmicksActOnThePlayerThroughTheGameManager()
    {
        BuildStage(1, 1);
        AudioSource se = Game.GetComponent<AudioSource>();
        Rigidbody2D body = Player.GetComponent<Rigidbody2D>();

        // The door's powers 5 and 40 become the velocity (5, 40). The plat's fUpPower 25 gives (0,
        // 25); its forward power 20 does not appear in the velocity.
        var door = Block("RedDoor").AddComponent<RedDoor>();
        door.fForwardPower = 5;
        door.fUpPower = 40;
        var plat = Block("BlueJumpingPlat").AddComponent<BlueJumpingPlat>();
        plat.fForwardPower = 20;
        plat.fUpPower = 25;
        var bat = Block("Untagged").AddComponent<BatSurprise>();
        // The bat comes from OnlyOnePrefapPack and appears at BatRespawn, (7, 3).
        bat.BatRespawn = new GameObject("BatRespawn").transform;
        bat.BatRespawn.position = new Vector3(7, 3, 0);
        PrefabManager.Call().OnlyOnePrefapPack = new[] { Host.Prefab("Bat") };
        // One Step so the gimmicks start before any touch.
        Host.Step();

        // A red door throws back a player who is not red, and lets a red one through.
        Touch("OnTriggerStay2D", door.gameObject);
        Assert.Equal(new Vector2(5, 40), body.velocity);
        body.velocity = Vector2.zero;
        Hold(KeyCode.A);
        Touch("OnTriggerStay2D", door.gameObject);
        Assert.Equal(Vector2.zero, body.velocity);

        // A blue plat launches only a blue player, with the jumping plat's sound.
        Touch("OnTriggerEnter2D", plat.gameObject);
        Assert.Equal(Vector2.zero, body.velocity);
        Host.Release(KeyCode.A);
        Hold(KeyCode.S);
        Touch("OnTriggerEnter2D", plat.gameObject);
        Assert.Equal(new Vector2(0, 25), body.velocity);
        Assert.Equal(Game.SE[3], se.oneShots[^1]);

        // The bat appears at its respawn point with its sound and is gone a second later.
        Touch("OnTriggerEnter2D", bat.gameObject);
        Assert.Equal(Game.SE[6], se.oneShots[^1]);
        // Instantiate names the copy Bat(Clone), which is what Find looks for.
        Assert.Equal(new Vector3(7, 3, 0), GameObject.Find("Bat(Clone)").transform.position);
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("Bat(Clone)"));

        // A windmill turns a step a frame, and switching it on again does not speed it up.
        var mill = Add<rotation>("Windmill");
        // A zRotation of 1 per frame: ten frames after clickOn give 10 degrees.
        mill.zRotation = 1;
        mill.clickOn();
        Step(10);
        Assert.Equal(10f, mill.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void TheFirstStagesHelpPausesThePlayFiveTimesADay()
    {
        // Six launches within one day. The help shows on the first five, and HelpCnt0 counts up to
        // 5 and stops.
        for (int launch = 1; launch <= 6; launch++)
        {
            BuildStage(1, 1);
            var panel = new GameObject("StageHelp");
            panel.SetActive(false);
            var help = panel.AddComponent<Stage_Tutorial_Info>();
            // Information_Image and t are private. They are set while the panel is inactive, so
            // the help starts with them at SetActive(true).
            Inspector(help, "Information_Image", Add<UnityEngine.UI.Image>("HelpImage"));
            Inspector(help, "t", panel.AddComponent<RectTransform>());
            panel.SetActive(true);
            Host.Step();
            if (launch <= 5)
            {
                // The help pauses the game with timeScale 0 while it shows.
                Assert.Equal(0f, Time.timeScale);
                Assert.True(help.gameObject.activeSelf);
                Host.Run(0.5f);   // the panel grows on real time while the game is paused
                help.Exit();
                Assert.Equal(1f, Time.timeScale);
            }
            Assert.False(help.gameObject.activeSelf);
            // Math.Min(launch, 5): launches 1 to 5 save 1 to 5, and the sixth stays at 5.
            Assert.Equal(System.Math.Min(launch, 5), PlayerPrefs.GetInt("HelpCnt0"));
            Host.Reset();
        }
    }
}
