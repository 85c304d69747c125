/*
 * Gives every test class a shared base. The constructor points UNITY_DATA_DIR at a new temporary
 * folder, resets the host and the static GameInfo fields, and seeds the random generator; Dispose
 * resets the host again. The static helpers build named scene objects, load numbered sprite and
 * clip arrays, set private fields by reflection and advance frames. Launch rebuilds the managers a
 * title scene leaves, and StageButton and AddSceneChanger build UI pieces that both menu and stage
 * tests need. The assembly attribute runs tests one at a time, because all of this state is static
 * and shared between test classes.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh player: an empty scene, a new data folder (PlayerPrefs, cloud save, maps)
// and fresh game-wide data.
public abstract class HostTest : IDisposable
{
    /// <summary>
    /// A field initializer, so the folder exists before the constructor body exports its path.
    /// xUnit makes a new instance for each test, so each test gets its own folder.
    /// </summary>
    protected readonly string DataDir = Directory.CreateTempSubdirectory("game-test").FullName;

    protected HostTest()
    {
        // The folder reaches the rest of the program only through this environment variable, and
        // the variable is set before Host.Reset runs.
        Environment.SetEnvironmentVariable("UNITY_DATA_DIR", DataDir);
        Host.Reset();
        // GameInfo's static fields outlive a test instance, so each is replaced here: nHelpCnt
        // gets seven zeroed counters, and dt is cleared to null.
        GameInfo.savedata = new SaveData();
        GameInfo.nHelpCnt = new int[7];
        GameInfo.nDailyAdCount = 0;
        GameInfo.dt = null;
        // A fixed seed makes every UnityEngine.Random draw repeat from one test to the next.
        UnityEngine.Random.InitState(7);
    }

    /// <summary>
    /// Resets on teardown as well as in the constructor. Cleanup therefore does not wait for the
    /// next test to start. It is virtual so a subclass can release more.
    /// </summary>
    public virtual void Dispose() => Host.Reset();

    // Scene helpers
    protected static T Add<T>(string name, Transform parent = null) where T : Component =>
        Child(name, parent).AddComponent<T>();

    /// <summary>
    /// Tag defaults to Unity's built-in Untagged. SetParent with worldPositionStays false keeps the
    /// child's local transform at its defaults instead of converting it from world space.
    /// </summary>
    protected static GameObject Child(string name, Transform parent, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Names run name0, name1 and so on; Many&lt;Text&gt;("CurCoinText", 2) gives CurCoinText0 and
    /// CurCoinText1, each on its own root object.
    /// </summary>
    protected static T[] Many<T>(string name, int count) where T : Component
    {
        var all = new T[count];
        for (int i = 0; i < count; i++) all[i] = Add<T>(name + i);
        return all;
    }

    protected static GameObject[] Objects(string name, int count)
    {
        var all = new GameObject[count];
        for (int i = 0; i < count; i++) all[i] = new GameObject(name + i);
        return all;
    }

    /// <summary>
    /// Loads name0 to name(count-1) from Resources. Resources.Load returns null when no asset
    /// matches, so a slot can hold null.
    /// </summary>
    protected static Sprite[] Sprites(string name, int count)
    {
        var all = new Sprite[count];
        for (int i = 0; i < count; i++) all[i] = Resources.Load<Sprite>(name + i);
        return all;
    }

    protected static AudioClip[] Clips(string name, int count)
    {
        var all = new AudioClip[count];
        for (int i = 0; i < count; i++) all[i] = Resources.Load<AudioClip>(name + i);
        return all;
    }

    // Sets a private [SerializeField] as the Inspector would.
    protected static void Inspector(object component, string field, object value) =>
        component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(component, value);

    /// <summary>
    /// Steps the host once per frame; a count of zero or less does nothing.
    /// </summary>
    protected static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Host.Step();
    }

    // What the title scene leaves for the others: saved data loaded, and the managers that live
    // across scenes.
    protected static void Launch()
    {
        // The managers are made inside one Build, and the Step after it runs their first frame
        // before any scene is built on top.
        Host.Build(() =>
        {
            Add<DataManager>("DataManager");
            var bgm = new GameObject("BGMManager");
            bgm.AddComponent<AudioSource>();
            bgm.AddComponent<BGMManager>();
            // One achievement id per theme. Clearing theme 1's last stage is expected to unlock
            // theme1.
            Add<GoogleManager>("Login_Manager").AchievementID = new[] { "theme1", "theme2", "theme3", "theme4", "theme5" };
        });
        Host.Step();
        GooglePlayGames.PlayGames.SignIn(signedIn => { });   // as the title signs in
    }

    // A stage select's button for a stage, with its three stars.
    protected static StageSelectButton StageButton(int stage)
    {
        // The button is kept inactive while its children and fields are set. Unity defers Awake
        // and OnEnable on an inactive object, so StageSelectButton's startup runs only at
        // SetActive(true), with StageNum and the sprite arrays already in place.
        var button = new GameObject("Stage" + stage);
        button.SetActive(false);
        button.AddComponent<RectTransform>();
        button.AddComponent<Image>();
        // Three children named Star1 to Star3 under the button. The star_Image array assigned
        // below starts as three null slots.
        for (int i = 1; i <= 3; i++) Add<Image>("Star" + i, button.transform);
        var b = button.AddComponent<StageSelectButton>();
        (b.StageNum, b.star_Image, b.text) = (stage, new Image[3], Add<Text>("Text"));
        (b.btn_Spr, b.star_Spr) = (Sprites("StageButton", 7), Sprites("StageStar", 2));
        button.SetActive(true);
        return b;
    }

    protected static SceneChanger AddSceneChanger()
    {
        var sc = Add<SceneChanger>("SceneChanger");
        // The Animator goes on the same object and is stored in anim, where tests look for the
        // Open and Close triggers it receives.
        sc.anim = sc.gameObject.AddComponent<Animator>();
        return sc;
    }
}
