/*
 * Builds the tutorial scene by hand after Launch and plays it through keys, moving objects onto
 * the player and sending the trigger. Waiting finds the first live object tagged with one of
 * Things. Next steps until one appears or its time runs out. PlayStep answers each object until
 * the manager's ButtonUi goes inactive, then waits for CurStep to change. The fields manager,
 * buttons and player are set by BuildTutorial, so every test that uses them calls it first.
 * Rainbow is held with Q in these tests, and a black box is jumped with Space.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tutorial: four steps of blocks, black boxes and plats met with the stance of their colour, a
// miss that restarts the step, then the cutscene; or the pause button's quit to the main menu.
// The test plays the physics: it brings each object to the player and sends the trigger, and drops
// a black box that is jumped over below the belt.
public class TutorialTests : HostTest
{
    /// <summary>
    /// Waiting searches these tags in this order, so when several objects are out it returns a
    /// yellow block before a black box.
    /// </summary>
    static readonly string[] Things = { "Yellow", "Blue", "Red", "YellowJumpingPlat", "BlueJumpingPlat", "RedJumpingPlat", "Black" };

    TutorialManager manager;
    TutorialButton buttons;
    GameObject player;

    static int Combo => TutorialComboManager.instance.GetCurCombo();

    /// <summary>
    /// Gravity is off, so the object stays where the test places it and falls only when Fall moves
    /// it. The returned component is what the manager holds and instantiates.
    /// </summary>
    static T Prefab<T>(string name) where T : MonoBehaviour
    {
        GameObject go = Host.Prefab(name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<Rigidbody>().useGravity = false;
        return go.AddComponent<T>();
    }

    // The BGM manager, DataManager and GoogleManager come from the title; then the tutorial scene.
    void BuildTutorial()
    {
        Launch();
        Host.Build(() =>
        {
            AddSceneChanger();
            player = Child("TutorialPlayer", null, "Player");
            player.AddComponent<BoxCollider>();
            player.AddComponent<TutorialPlayer>();

            var combo = Add<TutorialComboManager>("TutorialComboManager");
            (combo.DigitImg, combo.TenImg, combo.HundredImg, combo.ComboText) =
                (Add<Image>("Digit"), Add<Image>("Ten"), Add<Image>("Hundred"), Add<Image>("ComboText"));
            combo.ComboSprite = Sprites("Combo", 10);
            combo.ComboSound = Clips("ComboSound", 8);
            combo.SE = Clips("SE", 3);
            combo.TutorialPlayer = player;

            var cam = Add<TutorialCamera>("Main Camera");
            cam.gameObject.AddComponent<Camera>();
            (cam.sr_Glass, cam.sr_Doctor) = (Add<SpriteRenderer>("Glass"), Add<SpriteRenderer>("Doctor"));

            buttons = Add<TutorialButton>("TutorialButton");
            buttons.buttonPressed = Objects("Pressed", 5);
            // Of the five pressed objects, index 4 starts hidden. The pause test expects it shown
            // after pausing, and the stance test reads only the first four.
            buttons.buttonPressed[4].SetActive(false);

            manager = Add<TutorialManager>("TutorialManager");
            manager.ButtonUi = new GameObject("ButtonUi");
            manager.SprInfoTv = Add<SpriteRenderer>("InfoTv");
            manager.SprTv = Sprites("Tv", 2);
            manager.AniDoctor = Add<Animator>("Doctor");
            GameObject effect = Host.Prefab("SpawnEffect");
            manager.Tutorial_Block = Prefab<TutorialBlock>("TutorialBlock");
            manager.Tutorial_BlackBox = Prefab<TutorialBlackBox>("TutorialBlackBox");
            manager.Tutorial_JumpPlat = Prefab<TutorialJumpPlat>("TutorialJumpPlat");
            // All three prefabs share one spawn effect object.
            manager.Tutorial_Block.SpawnEffect = manager.Tutorial_BlackBox.SpawnEffect = manager.Tutorial_JumpPlat.SpawnEffect = effect;
            manager.Tutorial_JumpPlat.spr = Sprites("JumpPlat", 4);
        });
    }

    /// <summary>
    /// The key is down for exactly one frame, then released.
    /// </summary>
    static void Enter()
    {
        Host.Press(KeyCode.Return);
        Host.Step();
        Host.Release(KeyCode.Return);
    }

    /// <summary>
    /// Gives null when no object with any of the tags exists.
    /// </summary>
    static GameObject Waiting() => Things.SelectMany(GameObject.FindGameObjectsWithTag).FirstOrDefault();

    static GameObject Next(float seconds = 30f)
    {
        // The limit is in game time from Time.time. Next(0.5f) gives null if nothing is spawned
        // within half a second.
        for (float end = Time.time + seconds; Waiting() == null && Time.time < end;) Host.Step();
        return Waiting();
    }

    /// <summary>
    /// Red maps to A, Blue to S, and any other tag, Yellow included, to D. Black boxes never reach
    /// here.
    /// </summary>
    static KeyCode Stance(string tag) => tag.StartsWith("Red") ? KeyCode.A : tag.StartsWith("Blue") ? KeyCode.S : KeyCode.D;

    // The object reaches the player, who holds the key.
    void Meet(GameObject thing, KeyCode key)
    {
        // The key is pressed a frame before the trigger, so the stance is already set when the
        // player meets the object.
        Host.Press(key);
        Host.Step();
        thing.transform.position = player.transform.position;
        Host.Trigger("OnTriggerEnter", player, thing);
        Host.Release(key);
        Host.Step();
    }

    // The object goes past the player and drops off the belt.
    static void Fall(GameObject thing)
    {
        thing.transform.position = new Vector3(-1f, -1.3f, 0f);
        Host.Step();
    }

    // Meets what the step sends, each the right way, until its goal (the buttons go off); returns
    // how many, once the tutorial has moved on.
    int PlayStep()
    {
        var step = manager.CurStep;
        int met = 0;
        // A run is capped at 3000 frames. Each object found counts once, whether it is met or
        // jumped.
        for (int frame = 0; manager.ButtonUi.activeSelf && frame < 3000; frame++)
        {
            GameObject thing = Waiting();
            if (thing == null) { Host.Step(); continue; }
            met++;
            if (thing.tag != "Black") { Meet(thing, Stance(thing.tag)); continue; }
            // Space is held while the black box drops, so the player is in the air as it passes.
            Host.Press(KeyCode.Space);
            Fall(thing);
            Host.Release(KeyCode.Space);
        }
        // The step is over only when CurStep changes, waiting at most 300 frames after the buttons
        // go off.
        for (int frame = 0; manager.CurStep == step && frame < 300; frame++) Host.Step();
        return met;
    }

    GameObject Block(TutorialBlock.BlockColor color)
    {
        // The helpers instantiate the manager's prefabs directly, bypassing the step's spawner,
        // and spawn them with the given colour.
        TutorialBlock block = Object.Instantiate(manager.Tutorial_Block);
        block.Spawn(color);
        return block.gameObject;
    }

    GameObject Plat(TutorialJumpPlat.PlatColor color)
    {
        TutorialJumpPlat plat = Object.Instantiate(manager.Tutorial_JumpPlat);
        plat.Spawn(color);
        return plat.gameObject;
    }

    GameObject BlackBox()
    {
        TutorialBlackBox box = Object.Instantiate(manager.Tutorial_BlackBox);
        box.Spawn();
        return box.gameObject;
    }

    [Fact]
    public void TheFourStepsReachTheirGoalsAMissRestartsTheStepAndReturnGoesToTheCutscene()
    {
        BuildTutorial();
        // Each step begins with a 3.1 s wait and then Return.
        Host.Run(3.1f);
        Enter();

        Meet(Next(), KeyCode.D);                        // the first yellow block, met yellow
        Assert.Equal(1, Combo);
        GameObject missed = Next();
        Meet(missed, KeyCode.S);                        // the second, met blue
        Assert.Equal(0, Combo);
        Fall(missed);

        Host.Run(4.8f);
        Assert.Null(Waiting());                         // the spawner stopped; nothing for 4 s
        Assert.NotNull(Next(0.5f));                     // then step 1 again, a second later
        // After the restart, step 1 is played in full and sends 9 objects.
        Assert.Equal(9, PlayStep());
        Assert.Equal(TutorialManager.TutorialStep.TutorialStep2, manager.CurStep);

        // Range(2, 3) runs the wait, Return and play for steps 2, 3 and 4. Step 2 sends 3 objects,
        // step 3 sends 12 and step 4 sends 4.
        var met = Enumerable.Range(2, 3).Select(_ => { Host.Run(3.1f); Enter(); return PlayStep(); }).ToArray();
        Assert.Equal(new[] { 3, 12, 4 }, met);
        Assert.Equal("", Host.Scene);

        // After step 4, one more wait and Return leads to the cutscene and stops the music.
        Host.Run(3.1f);
        Enter();
        Assert.Equal("Cutscene#1", Host.Scene);
        Assert.False(BGMManager.Call().AS.isPlaying);
    }

    [Fact]
    public void TheCutsceneGoesToTheStageSelectAndTheCreditsToTheMainMenuWithTheMenusMusic()
    {
        Launch();
        foreach (var (name, next) in new[] { ("Cutscene", "StageSelect"), ("credit_alpha", "MainMenu") })
        {
            CutScene cut = null;
            Host.Build(() => cut = Add<CutScene>(name));
            // Playing track 11 first means finding BGM_2 afterwards shows that ToNextScene
            // switched the music.
            BGMManager.Call().PlayBGM(11);
            cut.ToNextScene();                      // the animation's last event
            Step();
            Assert.Equal(next, Host.Scene);
            Assert.Equal("Sounds/BGM/BGM_2", BGMManager.Call().AS.clip.name);
        }
    }

    [Fact]
    public void ThePauseButtonsQuitGoesToTheMainMenuWithItsMusic()
    {
        BuildTutorial();
        Step();
        // Index 0 pauses and sets the time scale to 0. Index 1 quits with the same two-second
        // close as the title.
        buttons.ClickPauseUiButton(0);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(buttons.buttonPressed[4].activeSelf);

        buttons.ClickPauseUiButton(1);
        Assert.Contains("Close", SceneChanger.Call().anim.triggers);
        Host.Run(1.9f);
        Assert.Equal("", Host.Scene);
        Host.Run(0.2f);
        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal("Sounds/BGM/BGM_2", BGMManager.Call().AS.clip.name);
        Assert.True(BGMManager.Call().AS.isPlaying);
    }

    [Fact]
    public void RainbowMeetsEveryColourButABlackBoxIsStillAMiss()
    {
        BuildTutorial();
        Step();
        foreach (var color in new[] { TutorialBlock.BlockColor.Yellow, TutorialBlock.BlockColor.Blue, TutorialBlock.BlockColor.Red })
            Meet(Block(color), KeyCode.Q);
        foreach (var color in new[] { TutorialJumpPlat.PlatColor.Yellow, TutorialJumpPlat.PlatColor.Blue, TutorialJumpPlat.PlatColor.Red })
            Meet(Plat(color), KeyCode.Q);
        // Three blocks and three plats met with Q give one combo each, 6 in all, and none of them
        // is left.
        Assert.Equal(6, Combo);
        Assert.Null(Waiting());

        Meet(BlackBox(), KeyCode.Q);
        Assert.Equal(0, Combo);
        Assert.True(manager.bIsTutorialRetry);
    }

    [Fact]
    public void AMissDuringARetryStartsNoSecondRetry()
    {
        BuildTutorial();
        Step();
        Meet(BlackBox(), KeyCode.Q);
        // This red block met with blue is a second miss while bIsTutorialRetry is already set.
        Meet(Block(TutorialBlock.BlockColor.Red), KeyCode.S);

        Host.Run(5.2f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Yellow"));     // one restarted spawner, not two
    }

    [Fact]
    public void TheButtonOfTheStanceLightsAndAllFourOnIdle()
    {
        BuildTutorial();
        // Each key pairs with the one button expected to light: D lights 0, S lights 1, A lights 2
        // and Q lights 3.
        foreach (var (key, lit) in new[] { (KeyCode.D, 0), (KeyCode.S, 1), (KeyCode.A, 2), (KeyCode.Q, 3) })
        {
            Host.Press(key);
            Step(2);
            // Exactly the paired button among the first four is active.
            Assert.Equal(Enumerable.Range(0, 4).Select(i => i == lit), buttons.buttonPressed.Take(4).Select(b => b.activeSelf));
            Host.Release(key);
        }
        // With no key held, all four buttons are shown.
        Step(2);
        Assert.All(buttons.buttonPressed.Take(4), b => Assert.True(b.activeSelf));
    }
}
