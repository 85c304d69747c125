/*
 * Builds a playable stage in two Host.Build passes. The first pass makes the managers a menu
 * leaves and gives them the theme and data file name. Then LoadSceneAsync("Stage") is requested
 * and one Step taken, and the second pass builds the Stage scene objects with every serialized
 * field set by hand. StageManager is given the player prefab, and Player always reads the current
 * player back through GameManager. Block, Touch and Hold let tests send trigger messages and key
 * presses to that player.
 */
using UnityEngine;
using UnityEngine.UI;

// A stage as the Stage scene holds it, reached from the main menu and stage select: the kept
// managers (AchievementManager, LoadStageName), then StageManager, StartState, CameraMove, the five
// colour buttons, ScoreManager, GameManager, EffectManager, PrefabManager, the EndPoint, and a
// player prefab with PlayerMove, PlayerState, Rigidbody2D, Animator and its camera and model
// children. The player stands on a ground box.
public abstract class StageTest : HostTest
{
    /// <summary>
    /// The ground's layer. PlayerMove's ground mask is built from it, 1 &lt;&lt; 9 = 512, so the
    /// ground check sees this layer only.
    /// </summary>
    protected const int GroundLayer = 9;
    protected GameManager Game;
    protected ScoreManager Score;
    protected GameObject EndPoint, StartPoint, ResultCanvas;
    protected GameObject[] Hearts;

    /// <summary>
    /// Read through GameManager each time, so it follows whichever player instance is current.
    /// </summary>
    protected PlayerState Player => GameManager.Call().GetPlayerState();

    // Theme and stage are 1-based, as LoadStageName holds them.
    protected void BuildStage(int theme, int stage, System.Action<GameManager> boss = null)
    {
        Launch();
        Host.Build(() =>
        {
            Add<AchievementManager>("AchievementManager");
            Add<LoadStageName>("LoadStageName");
            Add<StageSelect>("StageSelect");
        });
        // ThemeUI is 0-based, so theme 1 maps to the first value and theme 6 to the sixth.
        FindObject<StageSelect>().CurTheme = (StageSelect.ThemeUI)(theme - 1);
        // For theme 2 stage 3 the file name is Data_2_3.
        LoadStageName.Call().SetLoadFileName("Data_" + theme + "_" + stage, theme, stage);
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Stage");
        Host.Step();

        // The player prefab is made before the second Build and handed to StageManager inside it.
        GameObject player = PlayerPrefab();
        Host.Build(() =>
        {
            AddSceneChanger();
            var cam = Child("Main Camera", null, "MainCamera");
            cam.AddComponent<Camera>();
            cam.AddComponent<CameraMove>();
            StartPoint = Child("StartPoint", null, "StartPoint");
            var ground = Child("Ground", null);
            ground.layer = GroundLayer;
            ground.transform.position = new Vector3(0, -1, 0);
            // A box 1000 wide and 1 high, centred at (0, -1). Its top lies at y -0.5 and it spans
            // x -500 to 500, so it ends at the EndPoint's x.
            ground.AddComponent<BoxCollider2D>().size = new Vector2(1000, 1);

            var state = Add<StartState>("StartState");
            // Run mode is on, so the player runs from the start. StageTests checks it is past x 5
            // after half a second.
            state.bRunMode = true;
            state.CameraBasicPostion = true;
            Add<ColorButtonUI>("JumpTouchZone");
            Add<ColorButtonUI>("ProtectButton");
            // The Magenta, Cyan and Yellow buttons carry the Red, Blue and Yellow flags. Tests
            // hold A, S and D for these colours.
            Add<ColorButtonUI>("MagentaButton").Red_Button = true;
            Add<ColorButtonUI>("CyanButton").Blue_Button = true;
            Add<ColorButtonUI>("YellowButton").Yellow_Button = true;

            Score = Add<ScoreManager>("ScoreManager");
            Score.OriginCanvas = new GameObject("OriginCanvas");
            ResultCanvas = Score.ResultCanvas = new GameObject("ResultCanvas");
            // Hidden until the stage ends.
            ResultCanvas.SetActive(false);
            Score.tMaxCombo = Add<Text>("MaxCombo");
            Score.tDeadCount = Add<Text>("DeadCount");

            Game = AddGameManager("GameManager");
            // Runs after GameManager exists and before the remaining managers are added.
            boss?.Invoke(Game);

            Add<EffectManager>("EffectManager");
            var prefabs = Add<PrefabManager>("PrefabManager");
            prefabs.PixelParticlePrefap = new[] { Host.Prefab("Pixel0"), Host.Prefab("Pixel1"), Host.Prefab("Pixel2"), Host.Prefab("Pixel3"), Host.Prefab("Pixel4") };
            // Four empty slots for attack effects. The three throw arrays share one array instance
            // of three empty slots.
            prefabs.AttackEffPrefap = new GameObject[4];
            prefabs.ThrowColorWallPrefap = prefabs.ThrowSpearPrefap = prefabs.SnowBallPrefap = new GameObject[3];

            Child("EndFilter", null).AddComponent<Animator>();
            EndPoint = Add<EndPoint>("EndPoint").gameObject;
            EndPoint.AddComponent<BoxCollider2D>().isTrigger = true;
            // Placed at x 500. Tests reach it with a direct Touch rather than by running.
            EndPoint.transform.position = new Vector3(500, 0, 0);

            var manager = Add<StageManager>("StageManager");
            manager.PlayerPrefab = player;
            manager.SwimFilter = Host.Prefab("SwimFilter");
        });
        Host.Step();
    }

    protected GameManager AddGameManager(string name)
    {
        // The AudioSource shares the GameManager's object. Tests read its oneShots to see which
        // sound effects were played.
        var game = Add<AudioSource>(name).gameObject.AddComponent<GameManager>();
        game.SE = Clips("SE_", 8);
        game.ButtonUi = Objects("ButtonUi", 7);
        // Six heart objects, also kept in Hearts. A new stage shows three of them.
        Hearts = game.Heart = Objects("Heart", 6);
        game.ProtectSlider = Add<Slider>("ProtectSlider");
        game.ProtectSlider.maxValue = 30;
        game.tStageInfo = Many<Text>("StageInfo", 8);
        game.Mission_Star = Many<Image>("MissionStar", 6);
        game.Obj_Spr = Sprites("Star_", 2);
        game.ComboUI = ComboUI();
        return game;
    }

    static T FindObject<T>() where T : Object => Object.FindObjectOfType<T>();

    static ComboUI_digit ComboUI()
    {
        var digit = Add<Image>("ComboDigit").gameObject.AddComponent<ComboUI_digit>();
        digit.tenImg_Combo = Add<Image>("ComboTen").gameObject.AddComponent<ComboUI_tenth>();
        digit.hundredImg_Combo = Add<Image>("ComboHundred").gameObject.AddComponent<ComboUI_hundred>();
        digit.TenImg = digit.tenImg_Combo.GetComponent<Image>();
        digit.HundredImg = digit.hundredImg_Combo.GetComponent<Image>();
        digit.ComboText = Add<Image>("ComboText");
        // All three digit parts share the same ten sprites, Combo_0 to Combo_9. A combo of 2 shows
        // Combo_2 on the digit image.
        digit.ComboSprite = digit.tenImg_Combo.ComboSprite = digit.hundredImg_Combo.ComboSprite = Sprites("Combo_", 10);
        return digit;
    }

    protected static GameObject PlayerPrefab()
    {
        GameObject player = Host.Prefab("Player");
        player.tag = "Player";
        // Layer 8 for the player, apart from the ground's layer 9 that the ground check tests.
        player.layer = 8;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        var anim = player.AddComponent<Animator>();
        // Five empty children, one for each camera position name.
        foreach (string point in new[] { "BasicCameraPostion", "DownCameraPostion", "UpCameraPostion", "DownRightCameraPostion", "EndCameraPostion" })
            Child(point, player.transform);

        var move = player.AddComponent<PlayerMove>();
        move.PlayerAnim = anim;
        move.SlidingWater = Child("SlidingWater", player.transform);
        move.GroundCheker = Child("GroundChecker", player.transform).transform;
        // The checker sits 0.5 below the player's centre with a 0.2 radius. It tests only the
        // ground layer.
        move.GroundCheker.localPosition = new Vector3(0, -0.5f, 0);
        move.GroundCheckRadius = 0.2f;
        move.GroundDeteter = 1 << GroundLayer;

        var state = player.AddComponent<PlayerState>();
        state.OriginModel = Model("Model(Origin)", player);
        state.MagentaModel = Model("Model(Magenta)", player);
        state.CyanModel = Model("Model(Cyan)", player);
        state.YellowModel = Model("Model(Yellow)", player);
        state.ProtectEffect = Child("ProtectEffect", player.transform);
        state.BreathGage = Model("BreathGage", player);
        state.HeartBeatSound = Child("HeartBeatSound", player.transform);
        return player;
    }

    static GameObject Model(string name, GameObject player)
    {
        var go = Child(name, player.transform);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    // The physics engine's part: something tagged tag meets the player.
    protected GameObject Block(string tag)
    {
        // Block("Red") gives an object named RedBlock, tagged Red, with a trigger collider.
        var block = new GameObject(tag + "Block") { tag = tag };
        block.AddComponent<BoxCollider2D>().isTrigger = true;
        return block;
    }

    /// <summary>
    /// Sends message to the player's object, with other as the object it met.
    /// </summary>
    protected void Touch(string message, GameObject other) => Host.Trigger(message, Player.gameObject, other);

    // Holds a colour key for a frame, as PlayerState reads the keyboard on a desktop.
    protected void Hold(KeyCode key)
    {
        // Press, then one Step, so the key is down during that frame. It stays down until
        // Host.Release.
        Host.Press(key);
        Host.Step();
    }
}
