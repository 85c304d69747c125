/*
 * Sets up a play stage at scene start. It runs the scene-open effect (delayed for boss stages) and
 * spawns the player at the StartPoint-tagged object. It then wires the on-screen buttons and
 * camera targets to that player, initializes GameManager and EffectManager, and applies the
 * stage's movement mode from StartState. SetColorButton and SetCamera_ForPlay both read
 * PlayerInstance, so they must run after the Instantiate call in Start.
 */
using UnityEngine;

public class StageManager : MonoBehaviour {
    // Player
    public GameObject PlayerPrefab; // Player Character Prefab
    /// <summary>
    /// Assigned once in Start; every helper below depends on it being non-null.
    /// </summary>
    private GameObject PlayerInstance;  // Instance of Player
    private Transform tStart;

    // Manager
    private StartState SS;  // Stage Start State
    private CameraMove CameraMan;   // Camera Manager

    // UI_Buttons
    public GameObject SwimFilter;
    private ColorButtonUI JumpButton;
    private ColorButtonUI ProtectButton;
    private ColorButtonUI RedButton;
    private ColorButtonUI BlueButton;
    private ColorButtonUI YellowButton;

    void Start() {
        // Boss stages first force the transition closed and reopen it 1.5 s later through
        // BossSceneChangerOpen; other stages open it immediately.
        if (GameManager.Call().IsBoss || GameManager.Call().IsBoss2) {
            SceneChanger.Call().OpenCloseSwitch("Close");
            Invoke("BossSceneChangerOpen", 1.5f);
        }
        else {
            SceneChanger.Call().OpenCloseSwitch("Open");
        }
        // Reference Variable
        SS = FindObjectOfType<StartState>();
        CameraMan = FindObjectOfType<CameraMove>();
        // Needs a GameObject tagged StartPoint; FindWithTag returns null otherwise, and reading
        // .transform then throws NullReferenceException.
        tStart = GameObject.FindWithTag("StartPoint").transform;

        // Player Generation
        PlayerInstance = Instantiate(PlayerPrefab, tStart.position, Quaternion.Euler(new Vector3(0, 0, 0)));

        // Reference to Player Components
        PlayerMove playerMove = PlayerInstance.GetComponent<PlayerMove>();
        // Fetched for the mode setup below; SetColorButton fetches the same components again on
        // its own.
        PlayerState player = PlayerInstance.GetComponent<PlayerState>();

        // Component initialization
        SetColorButton();

        // Camera Method
        SetCamera_ForPlay();

        // initialization Managers
        GameManager.Call().Initialization_ForPlay();
        EffectManager.Call().Initialization_ForPlay();

        // Method to check  kind of Stage(Run,Swim,Rope Style)
        if (SS.bRunMode) {
            // Modes are tested in the order Run, Swim, Rope, and only the first true flag applies.
            // With none set, ModeChecker is never called.
            playerMove.ModeChecker("Run");
        }
        else if (SS.bSwimMode) {
            playerMove.ModeChecker("Swim");
            player.BreathGage.SetActive(true);
            Instantiate(SwimFilter);
            CameraMan.bCameraControl = true;
        }
        else if (SS.bRopeMode) {
            playerMove.ModeChecker("Rope");
            // Rope mode starts the player moving at 30 units/s to the right and 20 upward.
            Rigidbody2D rigid = PlayerInstance.GetComponent<Rigidbody2D>();
            rigid.velocity = new Vector2(30.0f, 20.0f);
        }
    }

    // Camera Adjust for Stage and Style
    void SetCamera_ForPlay() {
        // Transform.Find returns null for a missing child, so the player prefab must contain these
        // exact child names, spelling included.
        CameraMan.BasicTarget = PlayerInstance.transform.Find("BasicCameraPostion");
        CameraMan.DownTarget = PlayerInstance.transform.Find("DownCameraPostion");
        CameraMan.UpTarget = PlayerInstance.transform.Find("UpCameraPostion");
        CameraMan.DownRightTarget = PlayerInstance.transform.Find("DownRightCameraPostion");
        CameraMan.EndTarget = PlayerInstance.transform.Find("EndCameraPostion");

        // These flags are only set to true here and never cleared, so several camera modes end up
        // enabled if StartState enables several.
        if (SS.CameraBasicPostion) {
            CameraMan.BasicPosition = true;
        }
        if (SS.CameraUpPosition) {
            CameraMan.UpPosition = true;
        }
        if (SS.CameraDownPosition) {
            CameraMan.DownPosition = true;
        }
        if (SS.CameraDownRightPosition) {
            CameraMan.DownRightPosition = true;
        }
        if (SS.CameraRopePosition) {
            CameraMan.RopePosition = true;
        }
    }


    // Adjust All Button 
    void SetColorButton() {
        // Find UI Button at World Transform
        JumpButton = GameObject.Find("JumpTouchZone").GetComponent<ColorButtonUI>();
        // GameObject.Find matches active objects by name only. If any of these is missing or
        // inactive, GetComponent is called on null and throws.
        ProtectButton = GameObject.Find("ProtectButton").GetComponent<ColorButtonUI>();
        RedButton = GameObject.Find("MagentaButton").GetComponent<ColorButtonUI>();
        BlueButton = GameObject.Find("CyanButton").GetComponent<ColorButtonUI>();
        YellowButton = GameObject.Find("YellowButton").GetComponent<ColorButtonUI>();

        // Connect Module
        JumpButton.PlayerM = PlayerInstance.GetComponent<PlayerMove>();
        // The jump zone gets PlayerMove, while the protect and three color buttons get
        // PlayerState.
        ProtectButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();
        RedButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();
        BlueButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();
        YellowButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();

    }

    // Start Boss Stage => Open Effect
    void BossSceneChangerOpen() {
        // Called by name through Invoke in Start, so renaming it breaks the boss-stage reopen.
        SceneChanger.Call().OpenCloseSwitch("Open");
    }
}
