/*
 * Fills stage-specific prefab arrays from Resources at scene start and exposes them through a
 * static accessor. Awake stores the instance so other scripts can reach the arrays via Call().
 * Start reads the current theme and stage numbers from LoadStageName and passes them to
 * DynamicLoadingPrefab. That method picks the prefab groups the stage needs and calls LoadPrefab
 * once per group. LoadPrefab maps a group name to a Resources path prefix and a highest index,
 * then loads the numbered prefabs into consecutive array slots. Arrays for groups a stage doesn't
 * load keep whatever the Inspector assigned, and OnDestroy clears the static reference.
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Call() returns null before the first Awake and
    /// after this object is destroyed.
    /// </summary>
    private static PrefabManager instance = null;

    /// <summary>
    /// These arrays are public so their sizes can be set in the Inspector. Each one passed to
    /// LoadPrefab needs at least lastIndex + 1 elements (3 for most groups, 4 for AttackEff), or
    /// the indexed write throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] PixelParticlePrefap;
    /// <summary>
    /// Holds a single prefab at slot 0 when stage 2-18 loads it.
    /// </summary>
    public GameObject[] OnlyOnePrefapPack;
    public GameObject[] WaterfallPrefapTrash;
    public GameObject[] MetePrefap;
    public GameObject[] ThrowSpearPrefap;
    public GameObject[] ThrowColorWallPrefap;
    public GameObject[] FountainPrefap;
    /// <summary>
    /// RopeStuff, like PixelParticlePrefap, is never passed to LoadPrefab, so its contents come
    /// only from the Inspector.
    /// </summary>
    public GameObject[] RopeStuff;
    public GameObject[] ColorMushroomSmokePrefap;
    public GameObject[] AttackEffPrefap;
    public GameObject[] SnowBallPrefap;
    public GameObject[] FireMeteoPrefap;

    // Return Reference of PrefabManager
    public static PrefabManager Call() {
        // Unity runs every Awake of the scene's objects before any Start, so callers from Start
        // onward get the instance; a caller in Awake may get null, depending on execution order.
        return instance;
    }

    void Awake() {
        // Overwrites any earlier value, so if two PrefabManagers exist the one whose Awake runs
        // last is returned.
        instance = this;
    }


    /// <summary>
    /// Loading runs in Start, after every Awake in the scene. A script that reads these arrays in
    /// its own Start may run before this one and see only the Inspector contents.
    /// </summary>
    void Start() {
        // OnlyOnePrefapPack/Bat_Particle_ is Prefab located in Prefabs/OnlyOnePrefapPack Named Bat_Particle_

        DynamicLoadingPrefab(LoadStageName.Call().ThemeNumber, LoadStageName.Call().StageNumber);
    }

    // Loading the Prefab by stage
    void LoadPrefab(GameObject[] _Prefab, string _Name) {
        // _Prefab : Data type of Game Object[]
        // _Name : Type of Prefab


        string prefapLocation = "null";
        // Highest index to load, inclusive. It stays 0 for OnlyOnePrefapPack, so that group loads
        // just one prefab.
        int lastIndex = 0;

        // For "Meteo" the loop requests Prefabs/Meteo/MeteoStone_0, _1 and _2 and stores them in
        // slots 0 to 2. Resources.Load returns null for a missing asset, and the as-cast gives
        // null for a non-GameObject asset, so a wrong path leaves null slots instead of throwing.
        switch (_Name) {
            case "OnlyOnePrefapPack":
                prefapLocation = "OnlyOnePrefapPack/Bat_Particle_";
                break;

            case "WaterFall":
                prefapLocation = "WaterFall/WaterFallTrash_";
                lastIndex = 2;
                break;

            case "Meteo":
                prefapLocation = "Meteo/MeteoStone_";
                lastIndex = 2;
                break;

            case "ColorMushroom":
                prefapLocation = "ColorMushroom/ColorMushroomSmoke_";
                lastIndex = 2;
                break;

            case "Fountain":
                prefapLocation = "Fountain/FountainWater_";
                lastIndex = 2;
                break;

            case "ThrowSpear":
                prefapLocation = "ThrowSpear/Spear_";
                lastIndex = 2;
                break;

            case "ThrowColorWall":
                prefapLocation = "ThrowColorWall/ColorWall_";
                lastIndex = 2;
                break;

            case "SnowBall":
                prefapLocation = "SnowBall/SnowBall_";
                lastIndex = 2;
                break;

            case "FireMeteo":
                prefapLocation = "FireMeteo/FireMeteoStone_";
                lastIndex = 2;
                break;

            case "AttackEff":
                prefapLocation = "AttackEff/Particle_Boss_";
                // AttackEff is the only group with four prefabs (indices 0 to 3), so
                // AttackEffPrefap must have length 4 or more.
                lastIndex = 3;
                break;
        }

        // Loading Prefab
        for (int i = 0; i <= lastIndex; i++)
            _Prefab[i] = Resources.Load("Prefabs/" + prefapLocation + i) as GameObject;
    }



    // Dynamic Loading of Prefab by using Loading Function
    void DynamicLoadingPrefab(int themeNum, int StageNum) {
        // Selects groups by theme, then by stage. Theme 1, and any theme or stage without a case,
        // loads nothing and leaves the arrays as set in the Inspector.
        switch (themeNum) {
            case 1:
                break;

            // 2  Theme LEVEL
            case 2:
                // Cases are matched by value, so their order doesn't matter; 2-2 can follow 2-18.
                switch (StageNum) {
                    // 2-1 
                    case 1:
                        LoadPrefab(MetePrefap, "Meteo");
                        break;

                    // 2-5
                    case 5:
                        LoadPrefab(MetePrefap, "Meteo");
                        break;

                    // 2-6
                    case 6:
                        LoadPrefab(MetePrefap, "Meteo");
                        break;

                    // 2-17
                    case 17:
                        // Each LoadPrefab call writes only the array passed to it, so a stage can
                        // load several groups side by side without overlap.
                        LoadPrefab(WaterfallPrefapTrash, "WaterFall");
                        LoadPrefab(FountainPrefap, "Fountain");
                        break;

                    //2-18                    
                    case 18:
                        LoadPrefab(MetePrefap, "Meteo");
                        LoadPrefab(OnlyOnePrefapPack, "OnlyOnePrefapPack");
                        break;

                    // 2-2
                    case 2:
                        LoadPrefab(FountainPrefap, "Fountain");
                        break;

                    // 2-9
                    case 9:
                        LoadPrefab(FountainPrefap, "Fountain");
                        break;

                    // 2-11
                    case 11:
                        LoadPrefab(FountainPrefap, "Fountain");
                        break;

                    // 2-15
                    case 15:
                        LoadPrefab(FountainPrefap, "Fountain");
                        break;

                    // 2-16 Boss Stage
                    case 16:
                        // Boss stage 2-16 has an explicit empty case, so it loads nothing.
                        break;

                }
                break;


            // 3  Theme LEVEL
            case 3:
                // Most theme 3 stages pair ColorMushroom with ThrowSpear. 3-2 and 3-13 load only
                // ColorMushroom, 3-16 uses WaterFall instead of it, and 3-11 pairs it with Meteo.
                switch (StageNum) {
                    // 3-2
                    case 2:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        break;

                    // 3-13
                    case 13:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        break;

                    // 3-3
                    case 3:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-4
                    case 4:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-6
                    case 6:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-7
                    case 7:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-8
                    case 8:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-9
                    case 9:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-12
                    case 12:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-14
                    case 14:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-19
                    case 19:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-16
                    case 16:
                        LoadPrefab(WaterfallPrefapTrash, "WaterFall");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 3-11
                    case 11:
                        LoadPrefab(ColorMushroomSmokePrefap, "ColorMushroom");
                        LoadPrefab(MetePrefap, "Meteo");
                        break;

                    // 3-20 Boss Stage
                    case 20:
                        // Fills AttackEffPrefap indices 0 to 3 and ThrowColorWallPrefap indices 0
                        // to 2.
                        LoadPrefab(AttackEffPrefap, "AttackEff");
                        LoadPrefab(ThrowColorWallPrefap, "ThrowColorWall");
                        break;
                }
                break;


            // 4 Theme LEVEL
            case 4:
                // Theme 4 stages load ThrowSpear (4-3, 4-5, 4-10) or SnowBall; 4-4 adds Meteo
                // alongside SnowBall.
                switch (StageNum) {
                    // 4-3
                    case 3:
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 4-5
                    case 5:
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 4-10
                    case 10:
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 4-7
                    case 7:
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;

                    // 4-11
                    case 11:
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;

                    // 4-20
                    case 20:
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;

                    // 4-4
                    case 4:
                        LoadPrefab(MetePrefap, "Meteo");
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;

                    // 4-9
                    case 9:
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;

                    // 4-12
                    case 12:
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;

                    // 4-16
                    case 16:
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;
                }
                break;


            // 5  Theme LEVEL
            case 5:
                // Theme 5 mixes Meteo, ThrowColorWall, ThrowSpear and FireMeteo. Any stage not
                // listed loads nothing.
                switch (StageNum) {
                    // 5-3
                    case 3:
                        LoadPrefab(MetePrefap, "Meteo");
                        LoadPrefab(ThrowColorWallPrefap, "ThrowColorWall");
                        break;

                    // 5-13
                    case 13:
                        LoadPrefab(MetePrefap, "Meteo");
                        break;

                    // 5-15
                    case 15:
                        LoadPrefab(MetePrefap, "Meteo");
                        LoadPrefab(ThrowColorWallPrefap, "ThrowColorWall");
                        break;

                    // 5-18
                    case 18:
                        LoadPrefab(FireMeteoPrefap, "FireMeteo");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        break;

                    // 5-19
                    case 19:
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        LoadPrefab(ThrowColorWallPrefap, "ThrowColorWall");
                        break;

                    // 5-20 Boss Stage
                    case 20:
                        // Loads four groups, more than any other stage: 4 AttackEff prefabs plus 3
                        // each of ThrowColorWall, ThrowSpear and SnowBall.
                        LoadPrefab(AttackEffPrefap, "AttackEff");
                        LoadPrefab(ThrowColorWallPrefap, "ThrowColorWall");
                        LoadPrefab(ThrowSpearPrefap, "ThrowSpear");
                        LoadPrefab(SnowBallPrefap, "SnowBall");
                        break;
                }
                break;
        }
    }

    // Destroy Singleton
    void OnDestroy() {
        // Clears the static reference so that Call() yields null rather than a destroyed object
        // once this component goes away.
        instance = null;
    }
}
