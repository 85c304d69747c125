/*
 * Runs the level editor's user interface and switches the scene between editing and test play.
 * Awake puts the scene in edit mode. DoPlay hides the edit objects, spawns a player at the object
 * tagged "StartPoint" and applies the start mode and camera choice kept in the MapEditManager's
 * StartState. DoEdit reverses this and destroys that player. The Click* methods toggle nested
 * palette panels through OnOffUi, which keeps a bool per panel in step with its visibility. The
 * Create* methods tell the MapEditManager which object to place next, or write the start mode and
 * camera flags that DoPlay reads later.
 */
using UnityEngine;

/// <summary>
/// Scene-wide UI controller; the public GameObjects and panel arrays are assigned in the Inspector,
/// and the private references are looked up at runtime.
/// </summary>
public class EditUIManager : MonoBehaviour
{
    /// <summary>
    /// Player spawned by DoPlay. It is the target of the camera and touch-button wiring, and DoEdit
    /// destroys it when the editor returns to edit mode.
    /// </summary>
    private GameObject PlayerInstance;

    /// <summary>
    /// Transform of the object tagged "StartPoint", looked up fresh on every DoPlay call so a moved
    /// or replaced start point is always used.
    /// </summary>
    private Transform tStart;

    // Rigidbody
    private Rigidbody2D PlayerRid;

    /// <summary>
    /// Editor component found in Initialization_CreateObject. The Create* methods write its
    /// CurGameObject and bCreateKeyInput, and both the Create* methods and DoPlay use its
    /// StartState.
    /// </summary>
    private MapEditManager MEM;

    /// <summary>
    /// Edit-mode camera controller. It is enabled in edit mode and disabled in play mode, always
    /// the opposite of CameraMan.
    /// </summary>
    private EditCameraManager ECM;

    /// <summary>
    /// Play-mode camera that follows the spawned player; DoPlay sets its targets and position flags
    /// before enabling it.
    /// </summary>
    private CameraMove CameraMan;

    /// <summary>
    /// Play-mode root object, active only between DoPlay and DoEdit, always the opposite of EMM.
    /// </summary>
    public GameObject GM;
    /// <summary>
    /// Edit-mode root object; it is activated in Awake and DoEdit and deactivated in DoPlay.
    /// </summary>
    public GameObject EMM;

    /// <summary>
    /// EditCanvas shows in edit mode and OriginCanvas in play mode. ResultCanvas is only ever
    /// hidden here, by DoEdit.
    /// </summary>
    public GameObject EditCanvas;
    public GameObject OriginCanvas;
    public GameObject ResultCanvas;

    /// <summary>
    /// Touch buttons found by name in SetColorButton each time DoPlay runs, then pointed at the new
    /// player's components.
    /// </summary>
    private ColorButtonUI JumpButton;
    private ColorButtonUI ProtectButton;
    private ColorButtonUI RedButton;
    private ColorButtonUI BlueButton;
    private ColorButtonUI YellowButton;

    /// <summary>
    /// Prefab instantiated once in Awake; the instance is not kept in a field.
    /// </summary>
    public GameObject StartState;

    /// <summary>
    /// Top-level palette panels. OnOffUi reads indices 0 to 6 when a menu button is used, so the
    /// array needs at least seven entries or the call throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] MenuPanel;
    /// <summary>
    /// Sub-panel arrays opened from the menus. The Click* methods and OnOffUi read fixed indices:
    /// TilePanel 0-5, WallPanel 0-10, LongWallPanel 0-2, GimicPanel 0-8, ItemPanel 0-3 is not used
    /// beyond 2, BackGroundPanel 0-2 and MustHavePanel 0-3, so each array must be at least that
    /// long.
    /// </summary>
    public GameObject[] TilePanel;
    public GameObject[] WallPanel;
    public GameObject[] LongWallPanel;
    public GameObject[] GimicPanel;
    public GameObject[] ItemPanel;
    public GameObject[] BackGroundPanel;
    public GameObject[] MustHavePanel;

    /// <summary>
    /// Prefab spawned by DoPlay. It must carry PlayerMove and PlayerState and have children with
    /// the exact names SetCamera_ForPlay searches for, otherwise the later lookups return null.
    /// </summary>
    public GameObject PlayerPrefab;

    /// <summary>
    /// One flag per MenuPanel entry, in the same order (tile, wall, long wall, gimmick, item,
    /// background, must-have). True means the panel is open, as long as panels change only through
    /// OnOffUi.
    /// </summary>
    private bool bCreateTileSwitch;
    private bool bCreateWallSwitch;
    private bool bCreateLongWallSwitch;
    private bool bCreateGimicSwitch;
    private bool bCreateItemSwitch;
    private bool bCreateBackGroundSwitch;
    private bool bCreateMustHaveSwitch;

    /// <summary>
    /// Open flags for the sub-panels. Each one pairs with the array slot its Click* method passes
    /// to OnOffUi, for example bSliding_GroundSwitch with TilePanel[4].
    /// </summary>
    private bool b1_GroundSwitch;
    private bool b2_GroundSwitch;
    private bool b3_GroundSwitch;
    private bool b4_GroundSwitch;
    private bool bSliding_GroundSwitch;
    private bool b5_GroundSwitch;

    private bool bBasic_0_WallSwitch;
    private bool bStone_1_WallSwitch;
    private bool bStripe_2_WallSwitch;
    private bool bBrick_3_WallSwitch;
    private bool bBisection_4_WallSwitch;
    private bool bKiss_5_WallSwitch;
    private bool bDance_6_WallSwitch;
    private bool bV_7_WallSwitch;
    private bool bBar_8_WallSwitch;
    private bool bGun_9_WallSwitch;
    private bool bEden_10_WallSwitch;

    private bool bTrain_0_LongWallSwitch;
    private bool bBus_1_LongWallSwitch;
    private bool bLog_2_LongWallSwitch;

    private bool bBasic_0_JumpingSwitch;
    private bool bWindmillSwitch;
    private bool bDoorSwitch;
    private bool bOnePieceSwitch;
    private bool bWaterFallSwitch;
    private bool bVentilatorSwitch;
    private bool bStoneSwitch;
    private bool bBlackSwitch;
    private bool bColorMushroomSwitch;

    private bool bHeart_0_Switch;
    private bool bColorPotion_1_Switch;
    private bool bBubble_2_Switch;

    private bool bCity_0_Switch;
    private bool bSewer_1_Switch;
    private bool bForest_2_Switch;

    private bool bStartPointSwitch;
    private bool bCheckPoint_0_Switch;
    private bool bEndPoint_0_Switch;
    private bool bStartStateSwitch;


    /// <summary>
    /// Runs the four initializers in a fixed order. The scene objects are set to edit mode before
    /// the MapEditManager is looked up, and only then are the two global managers prepared.
    /// </summary>
    private void Awake()
    {
        // Activates EMM before Initialization_CreateObject calls FindObjectOfType. That Unity call
        // skips inactive objects by default, so a MapEditManager under EMM can only be found after
        // this line.
        Initialization_DoPlay();
        Initialization_CreateObject();
        // GameManager and EffectManager are reached through their static Call accessors, which
        // work even though GM was just deactivated.
        GameManager.Call().Initialization_ForPlay();
        EffectManager.Call().Initialization_ForPlay();
    }

    /// <summary>
    /// Caches the MapEditManager and spawns the StartState prefab. MEM must be set here because the
    /// Create* methods and DoPlay dereference it without a null check.
    /// </summary>
    private void Initialization_CreateObject()
    {
        MEM = FindObjectOfType<MapEditManager>();

        // The returned instance is discarded, so nothing in this class can reach the spawned
        // StartState object directly.
        Instantiate(StartState);
    }
    /// <summary>
    /// Puts the scene into edit mode (EMM, EditCanvas) and caches both camera controllers, which
    /// DoPlay and DoEdit later enable and disable as a pair.
    /// </summary>
    private void Initialization_DoPlay()
    {
        EMM.SetActive(true);
        GM.SetActive(false);

        EditCanvas.SetActive(true);
        OriginCanvas.SetActive(false);

        // Both lookups are done once here. If either returns null, DoPlay and DoEdit will fail
        // when they set the enabled property.
        ECM = FindObjectOfType<EditCameraManager>();
        CameraMan = FindObjectOfType<CameraMove>();
    }

    /// <summary>
    /// Switches from editing to test play. The method hides the edit objects, spawns the player at
    /// the start point, wires the camera and touch buttons to that player and applies the chosen
    /// start mode. The wiring calls need PlayerInstance, so they must come after Instantiate.
    /// </summary>
    public void DoPlay()
    {
        // Without this guard, the transform lookup further down would throw on null. The method
        // exits before any state changes, so the editor stays fully in edit mode.
        if (GameObject.FindWithTag("StartPoint") == null) return;   // no start point placed yet

        // Swaps the scene roots; GM and EMM are always set to opposite values.
        EMM.SetActive(false);
        GM.SetActive(true);

        // OriginCanvas is activated before SetColorButton runs. GameObject.Find only returns
        // active objects, so buttons placed under this canvas must be visible before they are
        // looked up.
        EditCanvas.SetActive(false);
        OriginCanvas.SetActive(true);

        // Hands camera control from the edit camera to the follow camera; DoEdit swaps the two
        // back.
        ECM.enabled = false;
        CameraMan.enabled = true;

        // Repeats the tag search now that the guard has confirmed a match. If several objects
        // carry the tag, FindWithTag may return any one of them.
        tStart = GameObject.FindWithTag("StartPoint").transform;

        // Spawns at the start point's position with zero rotation, so any rotation of the start
        // point is ignored.
        PlayerInstance = Instantiate(PlayerPrefab, tStart.position, Quaternion.Euler(new Vector3(0, 0, 0)));

        // Fetched before the wiring calls but used only in the start-mode chain below; a prefab
        // without PlayerMove would make that chain throw.
        PlayerMove PlayerM = PlayerInstance.GetComponent<PlayerMove>();
        // Camera targets are children of PlayerInstance, so this call has to follow Instantiate.
        SetCamera_ForPlay();
        SetColorButton();

        // Run mode is checked first, then swim, then rope, so if StartState has several flags set,
        // the earliest one in that order wins. If none is set, PlayerMove keeps the prefab's own
        // mode values. CreateMustHave cases 3 to 5 always set exactly one of the three flags.
        if (MEM.StartState.bRunMode == true)
        {
            PlayerM.bRunMode = true;
            PlayerM.bSwimMode = false;
            PlayerM.bRopeMode = false;
        }
        else if (MEM.StartState.bSwimMode == true)
        {
            PlayerM.bRunMode = false;
            PlayerM.bSwimMode = true;
            PlayerM.bRopeMode = false;
        }
        else if (MEM.StartState.bRopeMode == true)
        {
            // Rope mode goes through SetIntoTheRopeZone instead of setting the three flags here,
            // so the mode change is left to PlayerMove.
            PlayerM.SetIntoTheRopeZone();
        }
    }

    /// <summary>
    /// Returns from test play to editing by undoing DoPlay: the scene roots, canvases and cameras
    /// are swapped back, the result screen is hidden and the spawned player is removed. The placed
    /// map objects are not touched here.
    /// </summary>
    public void DoEdit()
    {
        EMM.SetActive(true);
        GM.SetActive(false);

        EditCanvas.SetActive(true);
        OriginCanvas.SetActive(false);

        // Hides the result screen in case the test run ended on it; DoPlay never shows this canvas
        // itself.
        ResultCanvas.SetActive(false);

        // The next DoPlay spawns a fresh player and rewires the camera and buttons, so the old
        // instance is discarded. The PlayerInstance field still holds the destroyed reference
        // until then.
        Destroy(PlayerInstance);

        // Re-enables edit-camera control and stops the follow camera, the reverse of the pair of
        // lines in DoPlay.
        ECM.enabled = true;
        CameraMan.enabled = false;
    }

    /// <summary>
    /// Points each CameraMove target at a named child of the new player, then copies the StartState
    /// camera choice. Transform.Find returns null for a missing child, and the null is stored as
    /// the target.
    /// </summary>
    private void SetCamera_ForPlay()
    {
        // The child names are matched exactly as written, including the spelling "Postion".
        CameraMan.BasicTarget = PlayerInstance.transform.Find("BasicCameraPostion");
        CameraMan.DownTarget = PlayerInstance.transform.Find("DownCameraPostion");
        CameraMan.UpTarget = PlayerInstance.transform.Find("UpCameraPostion");
        CameraMan.DownRightTarget = PlayerInstance.transform.Find("DownRightCameraPostion");
        CameraMan.EndTarget = PlayerInstance.transform.Find("EndCameraPostion");

        // Each check only switches a CameraMove flag on, never off. A flag set to true during an
        // earlier play session or by default stays set. For example, StartState with only
        // CameraUpPosition true sets UpPosition and leaves BasicPosition at whatever value it
        // already had.
        if (MEM.StartState.CameraBasicPostion == true)
        {
            CameraMan.BasicPosition = true;
        }
        if (MEM.StartState.CameraUpPosition == true)
        {
            CameraMan.UpPosition = true;
        }
        if (MEM.StartState.CameraDownPosition == true)
        {
            CameraMan.DownPosition = true;
        }
        if (MEM.StartState.CameraDownRightPosition == true)
        {
            CameraMan.DownRightPosition = true;
        }
        if (MEM.StartState.CameraRopePosition == true)
        {
            CameraMan.RopePosition = true;
        }
    }

    /// <summary>
    /// Finds the five touch controls by object name and attaches them to the current player. This
    /// runs on every DoPlay because each session spawns a new player, so references to the previous
    /// one would otherwise remain.
    /// </summary>
    private void SetColorButton()
    {
        // Each Find result is dereferenced at once, so a missing or inactive button object throws
        // a NullReferenceException here. The Red and Blue fields hold the objects named
        // "MagentaButton" and "CyanButton".
        JumpButton = GameObject.Find("JumpTouchZone").GetComponent<ColorButtonUI>();
        ProtectButton = GameObject.Find("ProtectButton").GetComponent<ColorButtonUI>();
        RedButton = GameObject.Find("MagentaButton").GetComponent<ColorButtonUI>();
        BlueButton = GameObject.Find("CyanButton").GetComponent<ColorButtonUI>();
        YellowButton = GameObject.Find("YellowButton").GetComponent<ColorButtonUI>();

        // The jump control gets the movement component and the other four get the state component;
        // GetComponent is called again for each button.
        JumpButton.PlayerM = PlayerInstance.GetComponent<PlayerMove>();
        ProtectButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();
        RedButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();
        BlueButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();
        YellowButton.PlayerS = PlayerInstance.GetComponent<PlayerState>();
    }


    //----------------------------------------------------------------------------------
    public void ClickMenuButton(int _MenuNum)
    {
        // Every menu index is passed to OnOffUi as its own panel number as well as the panel, so
        // OnOffUi's identity check succeeds and menu-level exclusivity applies. For example,
        // pressing 1 while the tile menu is open closes MenuPanel[0], clears bCreateTileSwitch and
        // opens MenuPanel[1]. Pressing 1 again closes every WallPanel entry and then MenuPanel[1]
        // itself. Values outside 0 to 6 do nothing.
        switch (_MenuNum)
        {
            case 0:
                bCreateTileSwitch = OnOffUi(MenuPanel[0], 0, bCreateTileSwitch);
                break;
            case 1:
                bCreateWallSwitch = OnOffUi(MenuPanel[1], 1, bCreateWallSwitch);
                break;
            case 2:
                bCreateLongWallSwitch = OnOffUi(MenuPanel[2], 2, bCreateLongWallSwitch);
                break;
            case 3:
                bCreateGimicSwitch = OnOffUi(MenuPanel[3], 3, bCreateGimicSwitch);
                break;
            case 4:
                bCreateItemSwitch = OnOffUi(MenuPanel[4], 4, bCreateItemSwitch);
                break;
            case 5:
                bCreateBackGroundSwitch = OnOffUi(MenuPanel[5], 5, bCreateBackGroundSwitch);
                break;
            case 6:
                bCreateMustHaveSwitch = OnOffUi(MenuPanel[6], 6, bCreateMustHaveSwitch);
                break;
        }
    }

    /// <summary>
    /// Toggles one ground sub-panel. The 0 passed as the panel number makes OnOffUi compare the
    /// sub-panel with MenuPanel[0]; they are different objects, so only this panel flips. Several
    /// ground sub-panels can therefore be open at once.
    /// </summary>
    public void ClickGroundButton(int _TileNum)
    {
        switch (_TileNum)
        {
            case 0:
                b1_GroundSwitch = OnOffUi(TilePanel[0], 0, b1_GroundSwitch);
                break;
            case 1:
                b2_GroundSwitch = OnOffUi(TilePanel[1], 0, b2_GroundSwitch);
                break;      
            case 2:
                b3_GroundSwitch = OnOffUi(TilePanel[2], 0, b3_GroundSwitch);
                break;
            case 3:
                b4_GroundSwitch = OnOffUi(TilePanel[3], 0, b4_GroundSwitch);
                break;
            case 4:
                bSliding_GroundSwitch = OnOffUi(TilePanel[4], 0, bSliding_GroundSwitch);
                break;
            case 5:
                b5_GroundSwitch = OnOffUi(TilePanel[5], 0, b5_GroundSwitch);
                break;
        }
    }

    /// <summary>
    /// Same toggle pattern for the eleven wall sub-panels. The index selects both the WallPanel
    /// entry and its flag, and values above 10 are ignored.
    /// </summary>
    public void ClickWallButton(int _WallNum)
    {
        switch (_WallNum)
        {
            case 0:
                bBasic_0_WallSwitch = OnOffUi(WallPanel[0], 0, bBasic_0_WallSwitch);
                break;
            case 1:
                bStone_1_WallSwitch = OnOffUi(WallPanel[1], 0, bStone_1_WallSwitch);
                break;
            case 2:
                bStripe_2_WallSwitch = OnOffUi(WallPanel[2], 0, bStripe_2_WallSwitch);
                break;
            case 3:
                bBrick_3_WallSwitch = OnOffUi(WallPanel[3], 0, bBrick_3_WallSwitch);
                break;
            case 4:
                bBisection_4_WallSwitch = OnOffUi(WallPanel[4], 0, bBisection_4_WallSwitch);
                break;
            case 5:
                bKiss_5_WallSwitch = OnOffUi(WallPanel[5], 0, bKiss_5_WallSwitch);
                break;
            case 6:
                bDance_6_WallSwitch = OnOffUi(WallPanel[6], 0, bDance_6_WallSwitch);
                break;
            case 7:
                bV_7_WallSwitch = OnOffUi(WallPanel[7], 0, bV_7_WallSwitch);
                break;
            case 8:
                bBar_8_WallSwitch = OnOffUi(WallPanel[8], 0, bBar_8_WallSwitch);
                break;
            case 9:
                bGun_9_WallSwitch = OnOffUi(WallPanel[9], 0, bGun_9_WallSwitch);
                break;
            case 10:
                bEden_10_WallSwitch = OnOffUi(WallPanel[10], 0, bEden_10_WallSwitch);
                break;
        }
    }

    /// <summary>
    /// Toggles one of the three long-wall sub-panels without affecting the others.
    /// </summary>
    public void ClickLongWallButton(int _LongWallNum)
    {
        switch (_LongWallNum)
        {
            case 0:
                bTrain_0_LongWallSwitch = OnOffUi(LongWallPanel[0], 0, bTrain_0_LongWallSwitch);
                break;
            case 1:
                bBus_1_LongWallSwitch = OnOffUi(LongWallPanel[1], 0, bBus_1_LongWallSwitch);
                break;
            case 2:
                bLog_2_LongWallSwitch = OnOffUi(LongWallPanel[2], 0, bLog_2_LongWallSwitch);
                break;
        }
    }


    /// <summary>
    /// Toggles one of the nine gimmick sub-panels. The case order here must match the order OnOffUi
    /// uses to close them when the gimmick menu shuts.
    /// </summary>
    public void ClickGimicButton(int _GimicNum)
    {
        switch (_GimicNum)
        {
            case 0:
                bBasic_0_JumpingSwitch = OnOffUi(GimicPanel[0], 0, bBasic_0_JumpingSwitch);
                break;
            case 1:
                bWindmillSwitch = OnOffUi(GimicPanel[1], 0, bWindmillSwitch);
                break;
            case 2:
                bDoorSwitch = OnOffUi(GimicPanel[2], 0, bDoorSwitch);
                break;
            case 3:
                bOnePieceSwitch = OnOffUi(GimicPanel[3], 0, bOnePieceSwitch);
                break;
            case 4:
                bWaterFallSwitch = OnOffUi(GimicPanel[4], 0, bWaterFallSwitch);
                break;
            case 5:
                bVentilatorSwitch = OnOffUi(GimicPanel[5], 0, bVentilatorSwitch);
                break;
            case 6:
                bStoneSwitch = OnOffUi(GimicPanel[6], 0, bStoneSwitch);
                break;
            case 7:
                bBlackSwitch = OnOffUi(GimicPanel[7], 0, bBlackSwitch);
                break;
            case 8:
                bColorMushroomSwitch = OnOffUi(GimicPanel[8], 0, bColorMushroomSwitch);
                break;
        }
    }

    /// <summary>
    /// Toggles one of the three item sub-panels; indices outside 0 to 2 leave everything unchanged.
    /// </summary>
    public void ClickItemButton(int _ItemNum)
    {
        switch (_ItemNum)
        {
            case 0:
                bHeart_0_Switch = OnOffUi(ItemPanel[0], 0, bHeart_0_Switch);
                break;
            case 1:
                bColorPotion_1_Switch = OnOffUi(ItemPanel[1], 0, bColorPotion_1_Switch);
                break;
            case 2:
                bBubble_2_Switch = OnOffUi(ItemPanel[2], 0, bBubble_2_Switch);
                break;
        }
    }

    /// <summary>
    /// Toggles one of the three background sub-panels, pairing each BackGroundPanel entry with its
    /// own flag.
    /// </summary>
    public void ClickBackGround(int _BackGroundNum)
    {
        switch (_BackGroundNum)
        {
            case 0:
                bCity_0_Switch = OnOffUi(BackGroundPanel[0], 0, bCity_0_Switch);
                break;
            case 1:
                bSewer_1_Switch = OnOffUi(BackGroundPanel[1], 0, bSewer_1_Switch);
                break;
            case 2:
                bForest_2_Switch = OnOffUi(BackGroundPanel[2], 0, bForest_2_Switch);
                break;
        }
    }

    /// <summary>
    /// Toggles one of the four must-have sub-panels. Index 3 is the start-state panel whose buttons
    /// call CreateMustHave with values 3 to 10.
    /// </summary>
    public void ClickMustHave(int _MustHaveNum)
    {
        switch (_MustHaveNum)
        {
            case 0:
                bStartPointSwitch = OnOffUi(MustHavePanel[0], 0, bStartPointSwitch);
                break;
            case 1:
                bCheckPoint_0_Switch = OnOffUi(MustHavePanel[1], 0, bCheckPoint_0_Switch);
                break;
            case 2:
                bEndPoint_0_Switch = OnOffUi(MustHavePanel[2], 0, bEndPoint_0_Switch);
                break;
            case 3:
                bStartStateSwitch = OnOffUi(MustHavePanel[3], 0, bStartStateSwitch);
                break;
        }
    }

    //----------------------------------------------------------------------------------
    private bool OnOffUi(GameObject _Panel, int _PanelNum,bool _Switch)
    {
        // Toggles a panel and returns the new open state, which callers store back into the flag
        // they passed in. When the flag is true (open), the panel is hidden and false is returned.
        // If the panel is the menu at _PanelNum, all of that menu's sub-panels are hidden and
        // their flags cleared first. When the flag is false, the panel is shown and true is
        // returned. If the panel is that menu, the other six menus are hidden and their flags
        // cleared.
        if (_Switch == true)
        {
            // Reference comparison decides whether the call is for a menu. Sub-panel calls pass 0,
            // so they reach this branch only if the same object were also MenuPanel[0].
            if (_Panel == MenuPanel[_PanelNum])
            {
                switch (_PanelNum)
                {
                    case 0:

                        TilePanel[0].SetActive(false);
                        b1_GroundSwitch = false;

                        TilePanel[1].SetActive(false);
                        b2_GroundSwitch = false;

                        TilePanel[2].SetActive(false);
                        b3_GroundSwitch = false;

                        TilePanel[3].SetActive(false);
                        b4_GroundSwitch = false;

                        TilePanel[4].SetActive(false);
                        bSliding_GroundSwitch = false;

                        TilePanel[5].SetActive(false);
                        b5_GroundSwitch = false;
                        break;

                    case 1:

                        WallPanel[0].SetActive(false);
                        bBasic_0_WallSwitch = false;

                        WallPanel[1].SetActive(false);
                        bStone_1_WallSwitch = false;

                        WallPanel[2].SetActive(false);
                        bStripe_2_WallSwitch = false;

                        WallPanel[3].SetActive(false);
                        bBrick_3_WallSwitch = false;

                        WallPanel[4].SetActive(false);
                        bBisection_4_WallSwitch = false;

                        WallPanel[5].SetActive(false);
                        bKiss_5_WallSwitch = false;

                        WallPanel[6].SetActive(false);
                        bDance_6_WallSwitch = false;

                        WallPanel[7].SetActive(false);
                        bV_7_WallSwitch = false;

                        WallPanel[8].SetActive(false);
                        bBar_8_WallSwitch = false;

                        WallPanel[9].SetActive(false);
                        bGun_9_WallSwitch = false;

						WallPanel[10].SetActive(false);
						bEden_10_WallSwitch = false;
                        break;

                    case 2:
                        LongWallPanel[0].SetActive(false);
                        bTrain_0_LongWallSwitch = false;

                        LongWallPanel[1].SetActive(false);
                        bBus_1_LongWallSwitch = false;

                        LongWallPanel[2].SetActive(false);
                        bLog_2_LongWallSwitch = false;
                        break;

                    case 3:
                        GimicPanel[0].SetActive(false);
                        bBasic_0_JumpingSwitch = false;

                        GimicPanel[1].SetActive(false);
                        bWindmillSwitch = false;

                        GimicPanel[2].SetActive(false);
                        bDoorSwitch = false;

                        GimicPanel[3].SetActive(false);
                        bOnePieceSwitch = false;

                        GimicPanel[4].SetActive(false);
                        bWaterFallSwitch = false;

                        GimicPanel[5].SetActive(false);
                        bVentilatorSwitch = false;

                        GimicPanel[6].SetActive(false);
                        bStoneSwitch = false;

                        GimicPanel[7].SetActive(false);
                        bBlackSwitch = false;

                        GimicPanel[8].SetActive(false);
                        bColorMushroomSwitch = false;
                        break;

                    case 4:
                        ItemPanel[0].SetActive(false);
                        bHeart_0_Switch = false;

                        ItemPanel[1].SetActive(false);
                        bColorPotion_1_Switch = false;

                        ItemPanel[2].SetActive(false);
                        bBubble_2_Switch = false;
                        break;

                    case 5:
                        BackGroundPanel[0].SetActive(false);
                        bCity_0_Switch = false;

                        BackGroundPanel[1].SetActive(false);
                        bSewer_1_Switch = false;

                        BackGroundPanel[2].SetActive(false);
                        bForest_2_Switch = false;
                        break;

                    case 6:
                        MustHavePanel[0].SetActive(false);
                        bStartPointSwitch = false;

                        MustHavePanel[1].SetActive(false);
                        bCheckPoint_0_Switch = false;

                        MustHavePanel[2].SetActive(false);
                        bEndPoint_0_Switch = false;

                        MustHavePanel[3].SetActive(false);
                        bStartStateSwitch = false;
                        break;
                }
            }
            // Runs for menus and sub-panels alike, after any sub-panels have been closed, so the
            // closed menu does not leave orphaned sub-panels showing.
            _Panel.SetActive(false);
            return false;
        }
        else
        {
            // Only the menu path enforces one-open-at-a-time, and it does so only across the seven
            // menus. Sub-panels of the other menus keep both their visibility and their flags.
            if (_Panel == MenuPanel[_PanelNum])
            {
                switch (_PanelNum)
                {
                    case 0:
                         // Each case hides every menu except its own index. For example, case 0
                         // clears menus 1 to 6 and case 4 clears 0 to 3, 5 and 6.
                         MenuPanel[1].SetActive(false);
                         bCreateWallSwitch = false;

                         MenuPanel[2].SetActive(false);
                         bCreateLongWallSwitch = false;

                         MenuPanel[3].SetActive(false);
                         bCreateGimicSwitch = false;

                         MenuPanel[4].SetActive(false);
                         bCreateItemSwitch = false;

                         MenuPanel[5].SetActive(false);
                         bCreateBackGroundSwitch = false;

                         MenuPanel[6].SetActive(false);
                         bCreateMustHaveSwitch = false;
                         break;

                    case 1:
                         MenuPanel[0].SetActive(false);
                         bCreateTileSwitch = false;

                         MenuPanel[2].SetActive(false);
                         bCreateLongWallSwitch = false;

                         MenuPanel[3].SetActive(false);
                         bCreateGimicSwitch = false;

                         MenuPanel[4].SetActive(false);
                         bCreateItemSwitch = false;

                         MenuPanel[5].SetActive(false);
                         bCreateBackGroundSwitch = false;

                         MenuPanel[6].SetActive(false);
                         bCreateMustHaveSwitch = false;
                         break;

                    case 2:
                         MenuPanel[1].SetActive(false);
                         bCreateWallSwitch = false;

                         MenuPanel[0].SetActive(false);
                         bCreateTileSwitch = false;

                         MenuPanel[3].SetActive(false);
                         bCreateGimicSwitch = false;

                         MenuPanel[4].SetActive(false);
                         bCreateItemSwitch = false;

                         MenuPanel[5].SetActive(false);
                         bCreateBackGroundSwitch = false;

                         MenuPanel[6].SetActive(false);
                         bCreateMustHaveSwitch = false;
                         break;

                    case 3:
                         MenuPanel[1].SetActive(false);
                         bCreateWallSwitch = false;

                         MenuPanel[2].SetActive(false);
                         bCreateLongWallSwitch = false;

                         MenuPanel[0].SetActive(false);
                         bCreateTileSwitch = false;

                         MenuPanel[4].SetActive(false);
                         bCreateItemSwitch = false;

                         MenuPanel[5].SetActive(false);
                         bCreateBackGroundSwitch = false;

                         MenuPanel[6].SetActive(false);
                         bCreateMustHaveSwitch = false;
                         break;

                    case 4:
                         MenuPanel[0].SetActive(false);
                         bCreateTileSwitch = false;

                         MenuPanel[1].SetActive(false);
                         bCreateWallSwitch = false;

                         MenuPanel[2].SetActive(false);
                         bCreateLongWallSwitch = false;

                         MenuPanel[3].SetActive(false);
                         bCreateGimicSwitch = false;

                         MenuPanel[5].SetActive(false);
                         bCreateBackGroundSwitch = false;

                         MenuPanel[6].SetActive(false);
                         bCreateMustHaveSwitch = false;
                         break;

                    case 5:
                         MenuPanel[0].SetActive(false);
                         bCreateTileSwitch = false;

                         MenuPanel[1].SetActive(false);
                         bCreateWallSwitch = false;

                         MenuPanel[2].SetActive(false);
                         bCreateLongWallSwitch = false;

                         MenuPanel[3].SetActive(false);
                         bCreateGimicSwitch = false;

                         MenuPanel[4].SetActive(false);
                         bCreateItemSwitch = false;

                         MenuPanel[6].SetActive(false);
                         bCreateMustHaveSwitch = false;
                         break;

                    case 6:
                         MenuPanel[0].SetActive(false);
                         bCreateTileSwitch = false;

                         MenuPanel[1].SetActive(false);
                         bCreateWallSwitch = false;

                         MenuPanel[2].SetActive(false);
                         bCreateLongWallSwitch = false;

                         MenuPanel[3].SetActive(false);
                         bCreateGimicSwitch = false;

                         MenuPanel[4].SetActive(false);
                         bCreateItemSwitch = false;

                         MenuPanel[5].SetActive(false);
                         bCreateBackGroundSwitch = false;
                         break;
                }
            }

            // Shown last, so the panel ends up active even when it was hidden by one of the loops
            // above.
            _Panel.SetActive(true);
            return true;
        }

    }

    //----------------------------------------------------------------------------------
    public void CreateTile(int _Index)
    {
        // Arms placement and selects one of 27 tile kinds for the MapEditManager. bCreateKeyInput
        // is set before the switch, so an index outside 0 to 26 still arms placement but keeps the
        // previously selected CurGameObject. For example, CreateTile(17) selects
        // SlidingPlat_0_Sewer.
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_1_1;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_1_4;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_1_16;
                break;
            case 3:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_1_64;
                break;
            case 4:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_1_256;
                break;
            case 5:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_2_1;
                break;
            case 6:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_2_4;
                break;
            case 7:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_2_16;
                break;
            case 8:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_2_64;
                break;
            case 9:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_2_256;
                break;
            case 10:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_3_1;
                break;
            case 11:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_3_2;
                break;
            case 12:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_3_4;
                break;
            case 13:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_4_1;
                break;
            case 14:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_4_4;
                break;
            case 15:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_4_16;
                break;
            case 16:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_4_64;
                break;
            case 17:
                MEM.CurGameObject = MapEditManager.ObjectInfo.SlidingPlat_0_Sewer;
                break;
            case 18:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_1;
                break;
            case 19:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_1_Blank;
                break;
            case 20:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_1_End;
                break;
            case 21:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_1_Solo;
                break;
            case 22:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_2;
                break;
            case 23:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_2_Blank;
                break;
            case 24:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_2_diagonal;
                break;
            case 25:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_4;
                break;
            case 26:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Tile_5_8;
                break;
        }
    }


    /// <summary>
    /// Wall indices come in groups of three per style, ordered maz, cyan, yel, so index = style × 3
    /// + colour. For example, 13 = 4 × 3 + 1 gives Wall_4_bisection_cyan, and 32 = 10 × 3 + 2 gives
    /// Wall_10_eden_yel. An index above 32 only arms placement.
    /// </summary>
    public void CreateWall(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_0_Basic_maz;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_0_Basic_cyan;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_0_Basic_yel;
                break;
            case 3:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_1_stone_maz;
                break;
            case 4:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_1_stone_cyan;
                break;
            case 5:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_1_stone_yel;
                break;
            case 6:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_2_stripe_maz;
                break;
            case 7:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_2_stripe_cyan;
                break;
            case 8:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_2_stripe_yel;
                break;
            case 9:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_3_brick_maz;
                break;
            case 10:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_3_brick_cyan;
                break;
            case 11:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_3_brick_yel;
                break;
            case 12:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_4_bisection_maz;
                break;
            case 13:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_4_bisection_cyan;
                break;
            case 14:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_4_bisection_yel;
                break;
            case 15:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_5_kiss_maz;
                break;
            case 16:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_5_kiss_cyan;
                break;
            case 17:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_5_kiss_yel;
                break;
            case 18:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_6_dance_maz;
                break;
            case 19:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_6_dance_cyan;
                break;
            case 20:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_6_dance_yel;
                break;
            case 21:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_7_V_maz;
                break;
            case 22:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_7_V_cyan;
                break;
            case 23:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_7_V_yel;
                break;
            case 24:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_8_bar_maz;
                break;
            case 25:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_8_bar_cyan;
                break;
            case 26:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_8_bar_yel;
                break;
            case 27:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_9_gun_maz;
                break;
            case 28:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_9_gun_cyan;
                break;
            case 29:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_9_gun_yel;
                break;
            case 30:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_10_eden_maz;
                break;
            case 31:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_10_eden_cyan;
                break;
            case 32:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Wall_10_eden_yel;
                break;
        }
    }

    /// <summary>
    /// Same style × 3 + colour layout as the walls, over three styles: 7 = 2 × 3 + 1 gives
    /// LongWall_2_Log_cyan.
    /// </summary>
    public void CreateLongWall(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_0_train_maz;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_0_train_cyan;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_0_train_yel;
                break;
            case 3:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_1_bus_maz;
                break;
            case 4:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_1_bus_cyan;
                break;
            case 5:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_1_bus_yel;
                break;
            case 6:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_2_Log_maz;
                break;
            case 7:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_2_Log_cyan;
                break;
            case 8:
                MEM.CurGameObject = MapEditManager.ObjectInfo.LongWall_2_Log_yel;
                break;
        }

    }

    /// <summary>
    /// Index 0 selects the uncoloured jumping platform, and 1 to 3 select the maz, cyan and yel
    /// versions.
    /// </summary>
    public void CreateJumpingPlat(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.JumpingPlat_0_Basic_origin;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.JumpingPlat_0_Basic_maz;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.JumpingPlat_0_Basic_cyan;
                break;
            case 3:
                MEM.CurGameObject = MapEditManager.ObjectInfo.JumpingPlat_0_Basic_yel;
                break;
        }

    }

    /// <summary>
    /// The three windmills are named after two-colour pairs (MC, MY, CY), one per index from 0 to
    /// 2.
    /// </summary>
    public void CreateWindmill(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Windmill_0_Basic_MC;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Windmill_0_Basic_MY;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Windmill_0_Basic_CY;
                break;
        }
    }

    /// <summary>
    /// One bisection door per colour, in the same maz, cyan, yel order as the walls.
    /// </summary>
    public void CreateDoor(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Door_0_bisection_maz;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Door_0_bisection_cyan;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Door_0_bisection_yel;
                break;
        }
    }

    /// <summary>
    /// Selects one of six single-use gimmick triggers or zones by index 0 to 5.
    /// </summary>
    public void CreateOnePieceGimic(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.OnePieceGimic_MeteoTrigger;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.OnePieceGimic_BatSurprise;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.OnePieceGimic_FountainTrigger;
                break;
            case 3:
                MEM.CurGameObject = MapEditManager.ObjectInfo.OnePieceGimic_DeadZone;
                break;
            case 4:
                MEM.CurGameObject = MapEditManager.ObjectInfo.OnePieceGimic_RoofZone;
                break;
            case 5:
                MEM.CurGameObject = MapEditManager.ObjectInfo.OnePieceGimic_ThorwSpearTrigger;
                break;
        }
    }

    /// <summary>
    /// Two waterfall variants; any other index arms placement with the previous selection.
    /// </summary>
    public void CreateWaterFall(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.WaterFall_0_SewerPipe;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.WaterFall_1_SewerGarbageWay;
                break;
        }
    }

    /// <summary>
    /// Only index 0 is mapped, so every call arms placement but changes the selection only when
    /// given 0.
    /// </summary>
    public void CreateVentilator(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Ventilator_0_Basic;
                break;
        }
    }

    /// <summary>
    /// Five stone objects; indices 2 to 4 are the top, origin and bottom forms of the water stone.
    /// </summary>
    public void CreateStone(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Stone_0_Basic;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Stone_1_LibertyStatue;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Stone_2_WaterStone_Top;
                break;
            case 3:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Stone_2_WaterStone_Origin;
                break;
            case 4:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Stone_2_WaterStone_Bottom;
                break;
        }

    }

    /// <summary>
    /// Selects the basic or long black box.
    /// </summary>
    public void CreateBlack(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BlackBox_0_Basic;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BlackBox_1_Long;
                break;
        }
    }

    /// <summary>
    /// One colour mushroom per colour, in maz, cyan, yel order.
    /// </summary>
    public void CreateColorMushroom(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.ColorMushroom_0_maz;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.ColorMushroom_0_cyan;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.ColorMushroom_0_yel;
                break;
        }
    }

    /// <summary>
    /// Single heart item at index 0; other values only arm placement.
    /// </summary>
    public void CreateHeart(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Item_0_Heart;
                break;
        }
    }

    /// <summary>
    /// Index 0 selects the small colour potion and 1 the large one.
    /// </summary>
    public void CreateColorPotion(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Item_1_ColorPotion_S;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Item_1_ColorPotion_L;
                break;
        }
    }

    /// <summary>
    /// Single bubble item at index 0.
    /// </summary>
    public void CreateBubble(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.Item_2_Bubble;
                break;
        }
    }

    /// <summary>
    /// Selects one of 25 backgrounds: indices 0 to 10 are the city set, 11 to 23 the sewer set and
    /// 24 the forest.
    /// </summary>
    public void CreateBackGround(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City1;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City2;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City3;
                break;
            case 3:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City4;
                break;
            case 4:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City5;
                break;
            case 5:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City_Building;
                break;
            case 6:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City_Falldown1;
                break;
            case 7:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City_Falldown2;
                break;
            case 8:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City_FalldownCross;
                break;
            case 9:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City_FalldownEnd;
                break;
            case 10:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_0_City_Sky;
                break;
            case 11:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer1;
                break;
            case 12:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_BasicSeam;
                break;
            case 13:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_Room;
                break;
            case 14:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_DarkRoom;
                break;
            case 15:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_Dirt;
                break;
            case 16:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_Falldown;
                break;
            case 17:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_FalldownCross;
                break;
            case 18:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_FalldownEnd;
                break;
            case 19:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer1_Basic_noPlat;
                break;
            case 20:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer2_Waterless;
                break;
            case 21:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer2_Waterless_noPlat;
                break;
            case 22:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_BlackPipe;
                break;
            case 23:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_1_Sewer_Brick;
                break;
            case 24:
                MEM.CurGameObject = MapEditManager.ObjectInfo.BackGround_2_Forest1;
                break;
        }
    }

    /// <summary>
    /// Indices 0 to 2 select the start, check and end points for placement. Indices 3 to 10 arm no
    /// placement; instead they write StartState flags that DoPlay and SetCamera_ForPlay read on the
    /// next play. Each of these cases sets its whole group so exactly one flag in the group is
    /// true.
    /// </summary>
    public void CreateMustHave(int _Index)
    {
        MEM.bCreateKeyInput = true;
        switch (_Index)
        {
            case 0:
                MEM.CurGameObject = MapEditManager.ObjectInfo.StartPoint;
                break;
            case 1:
                MEM.CurGameObject = MapEditManager.ObjectInfo.CheckPoint;
                break;
            case 2:
                MEM.CurGameObject = MapEditManager.ObjectInfo.EndPoint;
                break;
            case 3:
                // Cases 3 to 5 clear the placement flag set at the top of the method, because they
                // only choose the start mode (3 run, 4 swim, 5 rope).
                MEM.bCreateKeyInput = false;
                MEM.StartState.bRunMode = true;
                MEM.StartState.bSwimMode = false;
                MEM.StartState.bRopeMode = false;

                break;
            case 4:
                MEM.bCreateKeyInput = false;
                MEM.StartState.bRunMode = false;
                MEM.StartState.bSwimMode = true;
                MEM.StartState.bRopeMode = false;
                break;
            case 5:
                MEM.bCreateKeyInput = false;
                MEM.StartState.bRunMode = false;
                MEM.StartState.bSwimMode = false;
                MEM.StartState.bRopeMode = true;
                break;
            // Cases 6 to 10 choose the starting camera position (basic, up, down, down-right,
            // rope). Clearing the other four flags matters because SetCamera_ForPlay only copies
            // true values.
            case 6:
                MEM.bCreateKeyInput = false;
                MEM.StartState.CameraBasicPostion = true;
                MEM.StartState.CameraUpPosition = false;
                MEM.StartState.CameraDownPosition = false;
                MEM.StartState.CameraDownRightPosition = false;
                MEM.StartState.CameraRopePosition = false;
                break;
            case 7:
                MEM.bCreateKeyInput = false;
                MEM.StartState.CameraBasicPostion = false;
                MEM.StartState.CameraUpPosition = true;
                MEM.StartState.CameraDownPosition = false;
                MEM.StartState.CameraDownRightPosition = false;
                MEM.StartState.CameraRopePosition = false;
                break;
            case 8:
                MEM.bCreateKeyInput = false;
                MEM.StartState.CameraBasicPostion = false;
                MEM.StartState.CameraUpPosition = false;
                MEM.StartState.CameraDownPosition = true;
                MEM.StartState.CameraDownRightPosition = false;
                MEM.StartState.CameraRopePosition = false;
                break;
            case 9:
                MEM.bCreateKeyInput = false;
                MEM.StartState.CameraBasicPostion = false;
                MEM.StartState.CameraUpPosition = false;
                MEM.StartState.CameraDownPosition = false;
                MEM.StartState.CameraDownRightPosition = true;
                MEM.StartState.CameraRopePosition = false;
                break;
            case 10:
                MEM.bCreateKeyInput = false;
                MEM.StartState.CameraBasicPostion = false;
                MEM.StartState.CameraUpPosition = false;
                MEM.StartState.CameraDownPosition = false;
                MEM.StartState.CameraDownRightPosition = false;
                MEM.StartState.CameraRopePosition = true;
                break;
        }
    }
}
