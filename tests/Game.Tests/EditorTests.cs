/*
 * Builds the editor scene by hand in Host.Build, places objects by moving and clicking the mouse,
 * saves with the C key and checks that a fresh build loads the file back. Another fact switches
 * between test play and editing with DoPlay and DoEdit. Host.Reset comes before each rebuild, and
 * the map name passed to BuildEditor picks the file the editor loads.
 */
using UnityEngine;
using Xunit;

// The map editor: objects placed with the mouse, saved to a file, loaded back; and the test play.
public class EditorTests : StageTest
{
    MapEditManager Map;
    EditUIManager EditUI;

    /// <summary>
    /// mapName becomes LoadDataFileName; the default "Data" loads no objects, as the first fact
    /// checks. The final Step runs one frame so the managers start.
    /// </summary>
    void BuildEditor(string mapName = "Data")
    {
        Launch();
        Host.Build(() =>
        {
            Add<AchievementManager>("AchievementManager");
            Add<LoadStageName>("LoadStageName").SetLoadFileName("Data", 1, 1);
            Add<StageSelect>("StageSelect");
            Add<ScoreManager>("ScoreManager");
            Add<EffectManager>("EffectManager");
            Add<PrefabManager>("PrefabManager").PixelParticlePrefap = new[] { Host.Prefab("P0"), Host.Prefab("P1") };
            var gm = AddGameManager("GM");

            new GameObject("MapObject");
            var cam = Child("Main Camera", null, "MainCamera");
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>();
            cam.AddComponent<CameraMove>().enabled = false;
            cam.AddComponent<EditCameraManager>();

            Map = Add<MapEditManager>("EditMapManager");
            Map.LoadDataFileName = mapName;
            Map.Point = new[] { Prefab("StartPoint", "StartPoint"), Prefab("CheckPoint", "CheckPoint"), Prefab("EndPoint", "Untagged") };
            Map.Tile = new[] { Prefab("Tile_1_1", "Untagged") };
            // Only slot 1 is filled, with the red jumping platform that the first fact places; the
            // other three slots stay null.
            Map.JumpingPlat = new GameObject[4];
            Map.JumpingPlat[1] = Prefab("JumpingPlat_maz", "RedJumpingPlat");
            Map.JumpingPlat[1].AddComponent<RedJumpingPlat>();

            EditUI = Add<EditUIManager>("EditUIManager");
            EditUI.GM = gm.gameObject;
            EditUI.EMM = Map.gameObject;
            EditUI.EditCanvas = new GameObject("EditCanvas");
            EditUI.OriginCanvas = new GameObject("OriginCanvas");
            EditUI.ResultCanvas = new GameObject("ResultCanvas");
            foreach (string button in new[] { "JumpTouchZone", "ProtectButton", "MagentaButton", "CyanButton", "YellowButton" })
                Add<ColorButtonUI>(button, EditUI.OriginCanvas.transform);
            EditUI.StartState = Host.Prefab("StartState");
            EditUI.PlayerPrefab = PlayerPrefab();
        });
        Host.Step();
    }

    /// <summary>
    /// Tags the asset, then gives it a renderer and a box collider.
    /// </summary>
    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }

    // A left click at a screen point places the chosen object, snapped to its cell.
    void Place(MapEditManager.ObjectInfo info, float screenX, float screenY)
    {
        // The choice is set directly, then a left click (button 0) at the screen point and one
        // frame let the map manager place the object.
        Map.bCreateKeyInput = true;
        Map.CurGameObject = info;
        Host.MoveMouse(new Vector3(screenX, screenY, 0));
        Host.PressMouse(0);
        Host.Step();
    }

    [Fact]
    public void AMapSavedIsLoadedBackIntoTheSameObjects()
    {
        BuildEditor();
        // Screen point (1200, 700) lands in the cell at local (5, 5, 0), and (100, 100) lands at
        // (-5, -5, 0), as the load checks show.
        Place(MapEditManager.ObjectInfo.Tile_1_1, 1200, 700);
        Place(MapEditManager.ObjectInfo.JumpingPlat_0_Basic_maz, 100, 100);
        // GameObjectList holds the objects in the order they were placed, so index 1 is the
        // platform and index 0 the tile.
        var plat = Map.GameObjectList[1].GetComponent<RedJumpingPlat>();
        plat.fUpPower = 30;
        plat.fForwardPower = 12;
        Map.GameObjectList[0].transform.localEulerAngles = new Vector3(0, 0, 90);
        Map.SaveDataFileName = "Data_1_2";
        // C saves under SaveDataFileName with a .bin ending, in the folder that
        // PathForDocumentsFile gives.
        Host.Press(KeyCode.C);
        Host.Step();
        Assert.True(System.IO.File.Exists(Map.PathForDocumentsFile("Data_1_2.bin")));

        Host.Reset();
        BuildEditor();
        Assert.Equal(0, GameObject.Find("MapObject").transform.childCount);    // the loaded map stays as it was
        Host.Reset();
        // Loading Data_1_2 brings back both objects in order, with the tile's 90 degree turn, the
        // platform's tag and both powers.
        BuildEditor("Data_1_2");
        Host.Step();

        Transform objects = GameObject.Find("MapObject").transform;
        Assert.Equal(2, objects.childCount);
        Assert.Equal(new Vector3(5, 5, 0), objects.GetChild(0).localPosition);
        Assert.Equal(90f, objects.GetChild(0).localEulerAngles.z, 3);
        Assert.Equal(new Vector3(-5, -5, 0), objects.GetChild(1).localPosition);
        Assert.Equal("RedJumpingPlat", objects.GetChild(1).gameObject.tag);
        Assert.Equal(30f, objects.GetChild(1).GetComponent<RedJumpingPlat>().fUpPower);
        Assert.Equal(12f, objects.GetChild(1).GetComponent<RedJumpingPlat>().fForwardPower);
    }

    [Fact]
    public void TestPlayStartsAtTheMapsStartPointAndEditingRemovesThePlayer()
    {
        BuildEditor();
        Assert.False(EditUI.GM.activeSelf);
        EditUI.DoPlay();                            // no start point yet: editing goes on
        Assert.False(EditUI.GM.activeSelf);
        Assert.True(EditUI.EditCanvas.activeSelf);
        // The start point lands at (5, 5), so the player starts at height 5.
        Place(MapEditManager.ObjectInfo.StartPoint, 1200, 700);
        Map.StartState.bRunMode = true;

        // Two rounds show that play, then edit, then play again works, with a new player each
        // time.
        for (int round = 0; round < 2; round++)
        {
            EditUI.DoPlay();
            Host.Step();
            Assert.True(EditUI.GM.activeSelf);
            PlayerState player = GameManager.Call().GetPlayerState();
            Assert.Equal(5f, player.transform.position.y);
            Assert.InRange(player.transform.position.x, 5f, 6f);   // one frame's run from the start point

            // Holding A (Red) and touching a Red block during play raises the combo by one.
            int combo = GameManager.Call().iCombo;
            Host.Press(KeyCode.A);
            Host.Step();
            var block = new GameObject("Block") { tag = "Red" };
            Host.Trigger("OnTriggerEnter2D", player.gameObject, block.AddComponent<BoxCollider2D>().gameObject);
            Assert.Equal(combo + 1, GameManager.Call().iCombo);
            Host.Release(KeyCode.A);

            EditUI.DoEdit();
            Host.Step();
            // A destroyed object compares equal to null, so this checks that the player was
            // destroyed and that no object tagged Player is left active.
            Assert.True(player == null);
            Assert.Null(GameObject.FindWithTag("Player"));
        }
    }
}
