/*
 * Lets a map be built in a Unity scene by clicking. A left click snaps the cursor to a grid sized
 * for the selected ObjectInfo kind and spawns the matching prefab. A right click removes a placed
 * object, and C writes the map to disk. Each placed object exists twice: as a GameObject in
 * GameObjectList and as a serializable CamelGameObject record in CamelObjectList, and the two
 * lists are kept index-aligned. SaveData copies live transforms back into the records and writes
 * them with BinaryFormatter; Start calls LoadData and respawns each record through SpawnObject
 * with isLoad set, which skips snapping and re-recording. Stage scenes only load and show a map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// MonoBehaviour that owns the placed-object lists and the prefab tables. It expects the scene to
/// contain an object named MapObject, which becomes the parent of every spawned instance.
/// </summary>
public class MapEditManager : MonoBehaviour {
	/// <summary>
	/// BinaryFormatter stores each record's info by its numeric value, so inserting members in the
	/// middle or reordering them would change what older map files load as; new members belong at
	/// the end. Enum order does not follow the prefab array indexes; the switches in
	/// Info_ForClickCreate and SpawnObject hold that mapping, e.g. SlidingPlat_0_Sewer uses
	/// Tile[17].
	/// </summary>
	public enum ObjectInfo
	{
		StartPoint,
		CheckPoint,
		EndPoint,
		Tile_1_1,
		Tile_1_4,
		Tile_1_16,
		Tile_1_64,
		Tile_1_256,
		Tile_2_1,
		Tile_2_4,
		Tile_2_16,
		Tile_2_64,
		Tile_2_256,
		Tile_3_1,
		Tile_3_2,
		Tile_3_4,
		Tile_4_1,
		Tile_4_4,
		Tile_4_16,
		Tile_4_64,
		Wall_0_Basic_maz,
		Wall_0_Basic_cyan,
		Wall_0_Basic_yel,
		Wall_1_stone_maz,
		Wall_1_stone_cyan,
		Wall_1_stone_yel,
		Wall_2_stripe_maz,
		Wall_2_stripe_cyan,
		Wall_2_stripe_yel,
		Wall_3_brick_maz,
		Wall_3_brick_cyan,
		Wall_3_brick_yel,
		Wall_4_bisection_maz,
		Wall_4_bisection_cyan,
		Wall_4_bisection_yel,
		Wall_5_kiss_maz,
		Wall_5_kiss_cyan,
		Wall_5_kiss_yel,
		Wall_6_dance_maz,
		Wall_6_dance_cyan,
		Wall_6_dance_yel,
		Wall_7_V_maz,
		Wall_7_V_cyan,
		Wall_7_V_yel,
		Wall_8_bar_maz,
		Wall_8_bar_cyan,
		Wall_8_bar_yel,
		Wall_9_gun_maz,
		Wall_9_gun_cyan,
		Wall_9_gun_yel,
		Wall_10_eden_maz,
		Wall_10_eden_cyan,
		Wall_10_eden_yel,
		LongWall_0_train_maz,
		LongWall_0_train_cyan,
		LongWall_0_train_yel,
		LongWall_1_bus_maz,
		LongWall_1_bus_cyan,
		LongWall_1_bus_yel,
		JumpingPlat_0_Basic_origin,
		JumpingPlat_0_Basic_maz,
		JumpingPlat_0_Basic_cyan,
		JumpingPlat_0_Basic_yel,
		Door_0_bisection_maz,
		Door_0_bisection_cyan,
		Door_0_bisection_yel,
		Windmill_0_Basic_MY,
		Windmill_0_Basic_MC,
		Windmill_0_Basic_CY,
		OnePieceGimic_MeteoTrigger,
		OnePieceGimic_BatSurprise,
		OnePieceGimic_FountainTrigger,
		OnePieceGimic_DeadZone,
		WaterFall_0_SewerPipe,
		WaterFall_1_SewerGarbageWay,
		Ventilator_0_Basic,
		Stone_0_Basic,
		Stone_1_LibertyStatue,
		Stone_2_WaterStone_Top,
		Stone_2_WaterStone_Origin,
		Stone_2_WaterStone_Bottom,
		BlackBox_0_Basic,
		BlackBox_1_Long,
		Item_0_Heart,
		Item_1_ColorPotion_S,
		Item_1_ColorPotion_L,
		Item_2_Bubble,
		BackGround_0_City1,
		BackGround_0_City2,
		BackGround_0_City3,
		BackGround_0_City4,
		BackGround_0_City5,
		BackGround_0_City_Building,
		BackGround_0_City_Falldown1,
		BackGround_0_City_Falldown2,
		BackGround_0_City_FalldownCross,
		BackGround_0_City_FalldownEnd,
		BackGround_0_City_Sky,
		BackGround_1_Sewer1,
		BackGround_1_Sewer_BasicSeam,
		BackGround_1_Sewer_Room,
		BackGround_1_Sewer_DarkRoom,
		BackGround_1_Sewer_Dirt,
		BackGround_1_Sewer_Falldown,
		BackGround_1_Sewer_FalldownCross,
		BackGround_1_Sewer_FalldownEnd,
		SlidingPlat_0_Sewer,
		BackGround_2_Forest1,
		OnePieceGimic_RoofZone,
		BackGround_1_Sewer1_Basic_noPlat,
		BackGround_1_Sewer2_Waterless,
		BackGround_1_Sewer2_Waterless_noPlat,
		BackGround_1_Sewer_BlackPipe,
		Tile_5_1,
		Tile_5_1_Blank,
		Tile_5_1_End,
		Tile_5_1_Solo,
		Tile_5_2,
		Tile_5_2_Blank,
		Tile_5_2_diagonal,
		Tile_5_4,
		Tile_5_8,
		BackGround_1_Sewer_Brick,
		LongWall_2_Log_maz,
		LongWall_2_Log_cyan,
		LongWall_2_Log_yel,
		ColorMushroom_0_maz,
		ColorMushroom_0_cyan,
		ColorMushroom_0_yel,
		OnePieceGimic_ThorwSpearTrigger
	}

	/// <summary>
	/// Serializable record of one placed object, as written to the .bin file. CreateAndFitToCell
	/// fills info, position, rotation and Tag. ScaleX, ScaleY, OrderInLayer and the two powers are
	/// filled only when SaveData copies them from the live GameObject.
	/// </summary>
	[System.Serializable]
	public class CamelGameObject
	{
		public ObjectInfo	info;
		/// <summary>
		/// Set only for kinds whose SpawnObject case passes the prefab's tag. SaveData switches on
		/// it to pick the component to read powers from, and a null Tag matches no case.
		/// </summary>
		public string 		Tag = null; 
		public string 		szTag = null; 
		/// <summary>
		/// After a save these hold the transform's localPosition under MapObject, while Start
		/// passes them to Instantiate as world coordinates.
		/// </summary>
		public float		PosX;
		public float		PosY;
		/// <summary>
		/// Z rotation in degrees. Start carries it in the z slot of the position vector, which
		/// CreateAndFitToCell turns into the instance's rotation; values read back from
		/// localEulerAngles fall in 0 to 360.
		/// </summary>
		public float		RotZ;
		public float		ScaleX;
		public float		ScaleY;
		/// <summary>
		/// Keeps its previous value on save when the object has no SpriteRenderer, so a new record
		/// without one stays 0.
		/// </summary>
		public int			OrderInLayer;
		/// <summary>
		/// Refreshed only for the tags listed in SaveData's switch; other records keep the value
		/// they already had, zero for a new record.
		/// </summary>
		public float 		UpPower;
		public float 		ForwardPower;
	}

	/// <summary>
	/// Stage start flags saved beside the map in a separate &lt;name&gt;_state.bin file; this class
	/// only writes and reads them as a whole.
	/// </summary>
	[System.Serializable]
	public class StageStartState
	{
		public bool bRunMode;
		public bool bSwimMode;
		public bool bRopeMode;

		public bool CameraBasicPostion;
		public bool CameraUpPosition;
		public bool CameraDownPosition;
		public bool CameraDownRightPosition;
		public bool CameraRopePosition;
	}

	/// <summary>
	/// Records to save, one per placed object. Index i here must describe the same object as index
	/// i in GameObjectList, because SaveData and right-click removal pair the two lists by index.
	/// </summary>
	[HideInInspector] public List<CamelGameObject>	CamelObjectList = new List<CamelGameObject>();
	/// <summary>
	/// Live instances, appended by CreateAndFitToCell in spawn order for both new placements and
	/// loaded records.
	/// </summary>
	[HideInInspector] public List<GameObject>		GameObjectList = new List<GameObject>();
	/// <summary>
	/// Replaced wholesale by LoadData whenever a state file is read.
	/// </summary>
	[HideInInspector] public StageStartState		StartState = new StageStartState();

	/// <summary>
	/// Selects the prefab, grid and record kind for the next spawn. Start overwrites it for each
	/// loaded record before calling SpawnObject.
	/// </summary>
	public ObjectInfo CurGameObject;

	/// <summary>
	/// Prefab picked by Info_ForClickCreate. It is read only for its default scale and sorting
	/// order; SpawnObject picks the prefab to instantiate again from CurGameObject.
	/// </summary>
	private GameObject Obj_ForClickCreate;

	/// <summary>
	/// Prefab tables indexed by the switches below. Each array must be at least as long as the
	/// highest index used for it, e.g. Tile needs 27 entries, Wall 33 and BackGround 25, or the
	/// lookup throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] Point;
	public GameObject[] Tile;
	public GameObject[] Wall;
	public GameObject[] LongWall;
	public GameObject[] JumpingPlat;
	public GameObject[] Windmill;
	public GameObject[] Door;
	public GameObject[] OnePieceGimic;
	public GameObject[] WaterFall;
	public GameObject[] Ventilator;
	public GameObject[] Stone;
	public GameObject[] Black;
	public GameObject[] ColorMushroom;
	public GameObject[] Item;
	public GameObject[] BackGround;

	/// <summary>
	/// Gate for left-click placement: KeyInput returns before the left-click check while it is
	/// false. Start and the R key set it false, and nothing in this class sets it true.
	/// </summary>
	[HideInInspector] public bool bCreateKeyInput;

	/// <summary>
	/// Base names without extension. SaveData appends .bin and _state.bin to SaveDataFileName, and
	/// LoadData reads the same pair for LoadDataFileName.
	/// </summary>
	public string		SaveDataFileName	= "Data";
	public string		LoadDataFileName	= "Data";

	/// <summary>
	/// When true, Start skips LoadData, so the editor begins with empty lists.
	/// </summary>
	public bool	isReset;

	/// <summary>
	/// StageScene turns off all editing input in Update and, unless Testing is also set, makes
	/// Start take the file name to load from LoadStageName.
	/// </summary>
	public bool	StageScene;
	public bool	Testing;

	/// <summary>
	/// Running count of placed objects. SaveData stores it in PlayerPrefs under "Data", and Start
	/// reads it back after the respawn loop.
	/// </summary>
	int	count = 0;
	void Start () 
	{
		// The name has to be set before LoadData runs below, because LoadData builds its path from
		// LoadDataFileName.
		if(StageScene == true  && Testing == false)
		{
			LoadDataFileName	= LoadStageName.Call().LoadDataFileName;
		}
		bCreateKeyInput 	= false;
		// Default selection for new placements. The respawn loop below changes it, so after a
		// non-empty load it holds the kind of the last record.
		CurGameObject 		= ObjectInfo.Tile_1_1;

		// LoadData replaces CamelObjectList and StartState from disk, first creating the files if
		// they are missing.
		if(isReset == false) LoadData();

		if( CamelObjectList.Count > 0)
		{
			// Respawn each loaded record. SpawnObject reads CurGameObject to choose the prefab, so
			// it is set first. isLoad true keeps the stored position unsnapped and stops
			// SpawnObject from adding a second record, while CreateAndFitToCell still appends the
			// instance to GameObjectList, keeping both lists aligned.
			for(int i = 0; i < CamelObjectList.Count; i++)
			{
				CurGameObject = CamelObjectList[i].info;
				// RotZ rides in the z slot of the position; CreateAndFitToCell places the instance
				// at z 0 and uses that value as the rotation about Z.
				SpawnObject(new Vector3( CamelObjectList[i].PosX, CamelObjectList[i].PosY, CamelObjectList[i].RotZ),
							new Vector3( CamelObjectList[i].ScaleX, CamelObjectList[i].ScaleY, 1 ),
							CamelObjectList[i].OrderInLayer,
							CamelObjectList[i].UpPower, 
							CamelObjectList[i].ForwardPower,
							CamelObjectList[i].Tag, true);
				count--;
			}
			// count takes the value SaveData last stored under the PlayerPrefs key "Data"; GetInt
			// gives 0 when the key is absent.
			count = PlayerPrefs.GetInt("Data");
		}
    }

	void Update () 
	{
		// Stage scenes only load and display the map.
		if(StageScene == true) return;

		KeyInput();
	}

	void KeyInput()
	{
		//Right Mouse Click
		if(Input.GetMouseButtonDown(1))
		{
			Vector3 mousePos  = Input.mousePosition;
			// Right click: turn the cursor into a camera ray so the object under it can be removed
			// along with its record.
			Ray ray = Camera.main.ScreenPointToRay (mousePos);

			// Both ray vectors are converted to Vector2, dropping z. Only objects with a 2D
			// collider can be hit and removed this way.
			RaycastHit2D rayHit = Physics2D.Raycast (ray.origin, ray.direction, Mathf.Infinity);

			if (rayHit.collider != null)
			{
				// Matching uses exact equality between the hit object's localPosition and a
				// record's PosX/PosY. Records hold the snapped spawn position until SaveData
				// refreshes them from the transforms.
				for(int i = 0; i < CamelObjectList.Count; i++)
				{
					// z is 0 because every instance is placed at z 0.
					Vector3			posData 		= new Vector3( CamelObjectList[i].PosX, CamelObjectList[i].PosY, 0 );

					if ( rayHit.collider.gameObject.GetComponent<Transform>().localPosition == posData )
					{
						// Destroy takes effect at the end of the frame. The entries at the same
						// index are removed from both lists now, so later indexes shift down
						// together.
						Destroy(rayHit.collider.gameObject);
						CamelObjectList.Remove(CamelObjectList[i]);
						GameObjectList.Remove(GameObjectList[i]);
						count--;
						// Stop at the first match, so one click removes at most one object.
						break;
					}
				}
			}

		}
			
		//reset
		if (Input.GetKeyDown(KeyCode.R))
		{
			// R only disarms placement; it does not clear the map.
			bCreateKeyInput = false;
		}

		if (Input.GetKeyDown(KeyCode.C))
		{
			// C writes the current map under SaveDataFileName.
			SaveData();
		}
		
		// Everything below is left-click placement, skipped until bCreateKeyInput is true.
		if( bCreateKeyInput == false) return;

		// left
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 mousePos = Input.mousePosition;
			// The cursor is converted to world space at the camera's near clip plane distance.
			Vector3 mouse 	= Camera.main.ScreenToWorldPoint (new Vector3(mousePos.x, mousePos.y, Camera.main.nearClipPlane));

			// Cleared because SpawnObject passes vPos.z through as the Z rotation, so new
			// placements start unrotated.
			mouse.z			= 0;

			// Looks up the prefab for CurGameObject so its scale and sorting order become the new
			// object's defaults.
			Info_ForClickCreate();

			// Prefabs without a SpriteRenderer get sorting order 0. In both branches the powers
			// start at zero and no tag is passed.
			if(Obj_ForClickCreate.GetComponent<SpriteRenderer>() == null)
			{
				SpawnObject(mouse, Obj_ForClickCreate.transform.localScale, 0, 0, 0, null);
			}
			else
			{
				// The prefab's sortingOrder seeds the new object's order in layer.
				SpawnObject(mouse, Obj_ForClickCreate.transform.localScale, Obj_ForClickCreate.GetComponent<SpriteRenderer>().sortingOrder, 0, 0, null);
			}
		}
	}

	/// <summary>
	/// Maps CurGameObject to its prefab with the same kind-to-index pairs as SpawnObject's switch,
	/// so the two switches have to change together when a kind or array slot is added.
	/// </summary>
	void Info_ForClickCreate()
	{
		switch(CurGameObject)
		{
		case ObjectInfo.StartPoint:
			Obj_ForClickCreate = Point[0];
			break;
		case ObjectInfo.CheckPoint:
			Obj_ForClickCreate = Point[1];
			break;
		case ObjectInfo.EndPoint:
			Obj_ForClickCreate = Point[2];
			break;
		case ObjectInfo.Tile_1_1:
			Obj_ForClickCreate = Tile[0];
			break;
		case ObjectInfo.Tile_1_4:
			Obj_ForClickCreate = Tile[1];
			break;
		case ObjectInfo.Tile_1_16:
			Obj_ForClickCreate = Tile[2];
			break;
		case ObjectInfo.Tile_1_64:
			Obj_ForClickCreate = Tile[3];
			break;
		case ObjectInfo.Tile_1_256:
			Obj_ForClickCreate = Tile[4];
			break;
		case ObjectInfo.Tile_2_1:
			Obj_ForClickCreate = Tile[5];
			break;
		case ObjectInfo.Tile_2_4:
			Obj_ForClickCreate = Tile[6];
			break;
		case ObjectInfo.Tile_2_16:
			Obj_ForClickCreate = Tile[7];
			break;
		case ObjectInfo.Tile_2_64:
			Obj_ForClickCreate = Tile[8];
			break;
		case ObjectInfo.Tile_2_256:
			Obj_ForClickCreate = Tile[9];
			break;
		case ObjectInfo.Tile_3_1:
			Obj_ForClickCreate = Tile[10];
			break;
		case ObjectInfo.Tile_3_2:
			Obj_ForClickCreate = Tile[11];
			break;
		case ObjectInfo.Tile_3_4:
			Obj_ForClickCreate = Tile[12];
			break;
		case ObjectInfo.Tile_4_1:
			Obj_ForClickCreate = Tile[13];
			break;
		case ObjectInfo.Tile_4_4:
			Obj_ForClickCreate = Tile[14];
			break;
		case ObjectInfo.Tile_4_16:
			Obj_ForClickCreate = Tile[15];
			break;
		case ObjectInfo.Tile_4_64:
			Obj_ForClickCreate = Tile[16];
			break;
		// SlidingPlat_0_Sewer is stored in the Tile table, right after the Tile_4 entries.
		case ObjectInfo.SlidingPlat_0_Sewer:
			Obj_ForClickCreate = Tile[17];
			break;
		case ObjectInfo.Tile_5_1:
			Obj_ForClickCreate = Tile[18];
			break;
		case ObjectInfo.Tile_5_1_Blank:
			Obj_ForClickCreate = Tile[19];
			break;
		case ObjectInfo.Tile_5_1_End:
			Obj_ForClickCreate = Tile[20];
			break;
		case ObjectInfo.Tile_5_1_Solo:
			Obj_ForClickCreate = Tile[21];
			break;
		case ObjectInfo.Tile_5_2:
			Obj_ForClickCreate = Tile[22];
			break;
		case ObjectInfo.Tile_5_2_Blank:
			Obj_ForClickCreate = Tile[23];
			break;
		case ObjectInfo.Tile_5_2_diagonal:
			Obj_ForClickCreate = Tile[24];
			break;
		case ObjectInfo.Tile_5_4:
			Obj_ForClickCreate = Tile[25];
			break;
		case ObjectInfo.Tile_5_8:
			Obj_ForClickCreate = Tile[26];
			break;
		case ObjectInfo.Wall_0_Basic_maz:
			Obj_ForClickCreate = Wall[0];
			break;
		case ObjectInfo.Wall_0_Basic_cyan:
			Obj_ForClickCreate = Wall[1];
			break;
		case ObjectInfo.Wall_0_Basic_yel:
			Obj_ForClickCreate = Wall[2];
			break;
		case ObjectInfo.Wall_1_stone_maz:
			Obj_ForClickCreate = Wall[3];
			break;
		case ObjectInfo.Wall_1_stone_cyan:
			Obj_ForClickCreate = Wall[4];
			break;
		case ObjectInfo.Wall_1_stone_yel:
			Obj_ForClickCreate = Wall[5];
			break;
		case ObjectInfo.Wall_2_stripe_maz:
			Obj_ForClickCreate = Wall[6];
			break;
		case ObjectInfo.Wall_2_stripe_cyan:
			Obj_ForClickCreate = Wall[7];
			break;
		case ObjectInfo.Wall_2_stripe_yel:
			Obj_ForClickCreate = Wall[8];
			break;
		case ObjectInfo.Wall_3_brick_maz:
			Obj_ForClickCreate = Wall[9];
			break;
		case ObjectInfo.Wall_3_brick_cyan:
			Obj_ForClickCreate = Wall[10];
			break;
		case ObjectInfo.Wall_3_brick_yel:
			Obj_ForClickCreate = Wall[11];
			break;
		case ObjectInfo.Wall_4_bisection_maz:
			Obj_ForClickCreate = Wall[12];
			break;
		case ObjectInfo.Wall_4_bisection_cyan:
			Obj_ForClickCreate = Wall[13];
			break;
		case ObjectInfo.Wall_4_bisection_yel:
			Obj_ForClickCreate = Wall[14];
			break;
		case ObjectInfo.Wall_5_kiss_maz:
			Obj_ForClickCreate = Wall[15];
			break;
		case ObjectInfo.Wall_5_kiss_cyan:
			Obj_ForClickCreate = Wall[16];
			break;
		case ObjectInfo.Wall_5_kiss_yel:
			Obj_ForClickCreate = Wall[17];
			break;
		case ObjectInfo.Wall_6_dance_maz:
			Obj_ForClickCreate = Wall[18];
			break;
		case ObjectInfo.Wall_6_dance_cyan:
			Obj_ForClickCreate = Wall[19];
			break;
		case ObjectInfo.Wall_6_dance_yel:
			Obj_ForClickCreate = Wall[20];
			break;
		case ObjectInfo.Wall_7_V_maz:
			Obj_ForClickCreate = Wall[21];
			break;
		case ObjectInfo.Wall_7_V_cyan:
			Obj_ForClickCreate = Wall[22];
			break;
		case ObjectInfo.Wall_7_V_yel:
			Obj_ForClickCreate = Wall[23];
			break;
		case ObjectInfo.Wall_8_bar_maz:
			Obj_ForClickCreate = Wall[24];
			break;
		case ObjectInfo.Wall_8_bar_cyan:
			Obj_ForClickCreate = Wall[25];
			break;
		case ObjectInfo.Wall_8_bar_yel:
			Obj_ForClickCreate = Wall[26];
			break;
		case ObjectInfo.Wall_9_gun_maz:
			Obj_ForClickCreate = Wall[27];
			break;
		case ObjectInfo.Wall_9_gun_cyan:
			Obj_ForClickCreate = Wall[28];
			break;
		case ObjectInfo.Wall_9_gun_yel:
			Obj_ForClickCreate = Wall[29];
			break;
		case ObjectInfo.Wall_10_eden_maz:
			Obj_ForClickCreate = Wall[30];
			break;
		case ObjectInfo.Wall_10_eden_cyan:
			Obj_ForClickCreate = Wall[31];
			break;
		case ObjectInfo.Wall_10_eden_yel:
			Obj_ForClickCreate = Wall[32];
			break;
		case ObjectInfo.LongWall_0_train_maz:
			Obj_ForClickCreate = LongWall[0];
			break;
		case ObjectInfo.LongWall_0_train_cyan:
			Obj_ForClickCreate = LongWall[1];
			break;
		case ObjectInfo.LongWall_0_train_yel:
			Obj_ForClickCreate = LongWall[2];
			break;
		case ObjectInfo.LongWall_1_bus_maz:
			Obj_ForClickCreate = LongWall[3];
			break;
		case ObjectInfo.LongWall_1_bus_cyan:
			Obj_ForClickCreate = LongWall[4];
			break;
		case ObjectInfo.LongWall_1_bus_yel:
			Obj_ForClickCreate = LongWall[5];
			break;
		case ObjectInfo.LongWall_2_Log_maz:
			Obj_ForClickCreate = LongWall[6];
			break;
		case ObjectInfo.LongWall_2_Log_cyan:
			Obj_ForClickCreate = LongWall[7];
			break;
		case ObjectInfo.LongWall_2_Log_yel:
			Obj_ForClickCreate = LongWall[8];
			break;
		case ObjectInfo.JumpingPlat_0_Basic_origin:
			Obj_ForClickCreate = JumpingPlat[0];
			break;
		case ObjectInfo.JumpingPlat_0_Basic_maz:
			Obj_ForClickCreate = JumpingPlat[1];
			break;			
		case ObjectInfo.JumpingPlat_0_Basic_cyan:
			Obj_ForClickCreate = JumpingPlat[2];
			break;				
		case ObjectInfo.JumpingPlat_0_Basic_yel:
			Obj_ForClickCreate = JumpingPlat[3];
			break;
		// Windmill_0_Basic_MC maps to index 0 and MY to index 1, the reverse of their order in the
		// enum; SpawnObject uses the same pairing.
		case ObjectInfo.Windmill_0_Basic_MC:
			Obj_ForClickCreate = Windmill[0];
			break;
		case ObjectInfo.Windmill_0_Basic_MY:
			Obj_ForClickCreate = Windmill[1];
			break;
		case ObjectInfo.Windmill_0_Basic_CY:
			Obj_ForClickCreate = Windmill[2];
			break;
		case ObjectInfo.Door_0_bisection_maz:
			Obj_ForClickCreate = Door[0];
			break;
		case ObjectInfo.Door_0_bisection_cyan:
			Obj_ForClickCreate = Door[1];
			break;
		case ObjectInfo.Door_0_bisection_yel:
			Obj_ForClickCreate = Door[2];
			break;
		case ObjectInfo.OnePieceGimic_MeteoTrigger:
			Obj_ForClickCreate = OnePieceGimic[0];
			break;
		case ObjectInfo.OnePieceGimic_BatSurprise:
			Obj_ForClickCreate = OnePieceGimic[1];
			break;
		case ObjectInfo.OnePieceGimic_FountainTrigger:
			Obj_ForClickCreate = OnePieceGimic[2];
			break;
		case ObjectInfo.OnePieceGimic_DeadZone:
			Obj_ForClickCreate = OnePieceGimic[3];
			break;
		case ObjectInfo.OnePieceGimic_RoofZone:
			Obj_ForClickCreate = OnePieceGimic[4];
			break;
		case ObjectInfo.OnePieceGimic_ThorwSpearTrigger:
			Obj_ForClickCreate = OnePieceGimic[5];
			break;
		case ObjectInfo.WaterFall_0_SewerPipe:
			Obj_ForClickCreate = WaterFall[0];
			break;
		case ObjectInfo.WaterFall_1_SewerGarbageWay:
			Obj_ForClickCreate = WaterFall[1];
			break;
		case ObjectInfo.Ventilator_0_Basic:
			Obj_ForClickCreate = Ventilator[0];
			break;
		case ObjectInfo.Stone_0_Basic:
			Obj_ForClickCreate = Stone[0];
			break;
		case ObjectInfo.Stone_1_LibertyStatue:
			Obj_ForClickCreate = Stone[1];
			break;
		case ObjectInfo.Stone_2_WaterStone_Top:
			Obj_ForClickCreate = Stone[2];
			break;
		case ObjectInfo.Stone_2_WaterStone_Origin:
			Obj_ForClickCreate = Stone[3];
			break;
		case ObjectInfo.Stone_2_WaterStone_Bottom:
			Obj_ForClickCreate = Stone[4];
			break;
		case ObjectInfo.BlackBox_0_Basic:
			Obj_ForClickCreate = Black[0];
			break;
		case ObjectInfo.BlackBox_1_Long:
			Obj_ForClickCreate = Black[1];
			break;
		case ObjectInfo.ColorMushroom_0_maz:
			Obj_ForClickCreate = ColorMushroom[0];
			break;
		case ObjectInfo.ColorMushroom_0_cyan:
			Obj_ForClickCreate = ColorMushroom[1];
			break;
		case ObjectInfo.ColorMushroom_0_yel:
			Obj_ForClickCreate = ColorMushroom[2];
			break;
		case ObjectInfo.Item_0_Heart:
			Obj_ForClickCreate = Item[0];
			break;
		case ObjectInfo.Item_1_ColorPotion_S:
			Obj_ForClickCreate = Item[1];
			break;
		case ObjectInfo.Item_1_ColorPotion_L:
			Obj_ForClickCreate = Item[2];
			break;
		case ObjectInfo.Item_2_Bubble:
			Obj_ForClickCreate = Item[3];
			break;
		case ObjectInfo.BackGround_0_City1:
			Obj_ForClickCreate = BackGround[0];
			break;
		case ObjectInfo.BackGround_0_City2:
			Obj_ForClickCreate = BackGround[1];
			break;
		case ObjectInfo.BackGround_0_City3:
			Obj_ForClickCreate = BackGround[2];
			break;
		case ObjectInfo.BackGround_0_City4:
			Obj_ForClickCreate = BackGround[3];
			break;
		case ObjectInfo.BackGround_0_City5:
			Obj_ForClickCreate = BackGround[4];
			break;
		case ObjectInfo.BackGround_0_City_Building:
			Obj_ForClickCreate = BackGround[5];
			break;
		case ObjectInfo.BackGround_0_City_Falldown1:
			Obj_ForClickCreate = BackGround[6];
			break;
		case ObjectInfo.BackGround_0_City_Falldown2:
			Obj_ForClickCreate = BackGround[7];
			break;
		case ObjectInfo.BackGround_0_City_FalldownCross:
			Obj_ForClickCreate = BackGround[8];
			break;
		case ObjectInfo.BackGround_0_City_FalldownEnd:
			Obj_ForClickCreate = BackGround[9];
			break;
		case ObjectInfo.BackGround_0_City_Sky:
			Obj_ForClickCreate = BackGround[10];
			break;
		case ObjectInfo.BackGround_1_Sewer1:
			Obj_ForClickCreate = BackGround[11];
			break;
		case ObjectInfo.BackGround_1_Sewer_BasicSeam:
			Obj_ForClickCreate = BackGround[12];
			break;
		case ObjectInfo.BackGround_1_Sewer_Room:
			Obj_ForClickCreate = BackGround[13];
			break;
		case ObjectInfo.BackGround_1_Sewer_DarkRoom:
			Obj_ForClickCreate = BackGround[14];
			break;
		case ObjectInfo.BackGround_1_Sewer_Dirt:
			Obj_ForClickCreate = BackGround[15];
			break;
		case ObjectInfo.BackGround_1_Sewer_Falldown:
			Obj_ForClickCreate = BackGround[16];
			break;
		case ObjectInfo.BackGround_1_Sewer_FalldownCross:
			Obj_ForClickCreate = BackGround[17];
			break;
		case ObjectInfo.BackGround_1_Sewer_FalldownEnd:
			Obj_ForClickCreate = BackGround[18];
			break;
		case ObjectInfo.BackGround_1_Sewer1_Basic_noPlat:
			Obj_ForClickCreate = BackGround[19];
			break;
		case ObjectInfo.BackGround_1_Sewer2_Waterless:
			Obj_ForClickCreate = BackGround[20];
			break;
		case ObjectInfo.BackGround_1_Sewer2_Waterless_noPlat:
			Obj_ForClickCreate = BackGround[21];
			break;
		case ObjectInfo.BackGround_1_Sewer_BlackPipe:
			Obj_ForClickCreate = BackGround[22];
			break;
		case ObjectInfo.BackGround_1_Sewer_Brick:
			Obj_ForClickCreate = BackGround[23];
			break;
		case ObjectInfo.BackGround_2_Forest1:
			Obj_ForClickCreate = BackGround[24];
			break;
		}
	}

	/// <summary>
	/// Spawns one object of kind CurGameObject. Each case passes the prefab, its grid cell size
	/// (_DistanceNum) and the offset that places the object within a cell (_CenterNum) to
	/// CreateAndFitToCell. It also passes a tag for kinds whose powers SaveData must read back. New
	/// placements are recorded and counted; loaded ones are not, since their record already sits in
	/// CamelObjectList.
	/// </summary>
	void SpawnObject(Vector3 vPos, Vector3 vScale, int _Layer, float _UpPower, float _ForwardPower, string _Tag, bool isLoad = false)
	{
		CamelGameObject newGameObject = new CamelGameObject();

		switch(CurGameObject)
		{
		case ObjectInfo.StartPoint:		
			// Most kinds use a 10-unit cell with a 5-unit offset, so a click at x 23.7 lands at
			// 25.
			newGameObject = CreateAndFitToCell(Point[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.CheckPoint:		
			newGameObject = CreateAndFitToCell(Point[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;	
		case ObjectInfo.EndPoint:
			newGameObject = CreateAndFitToCell(Point[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_1_1:
			newGameObject = CreateAndFitToCell(Tile[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_1_4:
			// Larger tiles use larger cells: Tile_1_4 snaps to a 20-unit grid offset by 10, so a
			// click at 47 gives (int)(47/20) = 2, then 2*20+10 = 50.
			newGameObject = CreateAndFitToCell(Tile[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.Tile_1_16:
			newGameObject = CreateAndFitToCell(Tile[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 40f, 20f, isLoad);
			break;
		case ObjectInfo.Tile_1_64:
			newGameObject = CreateAndFitToCell(Tile[3], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 80f, 40f, isLoad);
			break;
		case ObjectInfo.Tile_1_256:
			newGameObject = CreateAndFitToCell(Tile[4], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 160f, 80f, isLoad);
			break;
		case ObjectInfo.Tile_2_1:
			newGameObject = CreateAndFitToCell(Tile[5], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_2_4:
			newGameObject = CreateAndFitToCell(Tile[6], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.Tile_2_16:
			newGameObject = CreateAndFitToCell(Tile[7], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 40f, 20f, isLoad);
			break;
		case ObjectInfo.Tile_2_64:
			newGameObject = CreateAndFitToCell(Tile[8], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 80f, 40f, isLoad);
			break;
		case ObjectInfo.Tile_2_256:
			newGameObject = CreateAndFitToCell(Tile[9], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 160f, 80f, isLoad);
			break;					
		case ObjectInfo.Tile_3_1:
			// The Tile_3 kinds all use the 10/5 grid, whatever their size suffix.
			newGameObject = CreateAndFitToCell(Tile[10], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_3_2:
			newGameObject = CreateAndFitToCell(Tile[11], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_3_4:
			newGameObject = CreateAndFitToCell(Tile[12], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_4_1:
			newGameObject = CreateAndFitToCell(Tile[13], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_4_4:
			newGameObject = CreateAndFitToCell(Tile[14], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.Tile_4_16:
			newGameObject = CreateAndFitToCell(Tile[15], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 40f, 20f, isLoad);
			break;
		case ObjectInfo.Tile_4_64:
			newGameObject = CreateAndFitToCell(Tile[16], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 80f, 40f, isLoad);
			break;
		case ObjectInfo.SlidingPlat_0_Sewer:
			// Uses a 108-unit cell with a 54 offset.
			newGameObject = CreateAndFitToCell(Tile[17], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 108f, 54f, isLoad);
			break;
		case ObjectInfo.Tile_5_1:
			newGameObject = CreateAndFitToCell(Tile[18], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_5_1_Blank:
			newGameObject = CreateAndFitToCell(Tile[19], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_5_1_End:
			newGameObject = CreateAndFitToCell(Tile[20], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_5_1_Solo:
			newGameObject = CreateAndFitToCell(Tile[21], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Tile_5_2:
			newGameObject = CreateAndFitToCell(Tile[22], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.Tile_5_2_Blank:
			newGameObject = CreateAndFitToCell(Tile[23], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.Tile_5_2_diagonal:
			newGameObject = CreateAndFitToCell(Tile[24], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;		
		case ObjectInfo.Tile_5_4:
			newGameObject = CreateAndFitToCell(Tile[25], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 40f, 20f, isLoad);
			break;
		case ObjectInfo.Tile_5_8:
			newGameObject = CreateAndFitToCell(Tile[26], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 80f, 40f, isLoad);
			break;
		case ObjectInfo.Wall_0_Basic_maz:
			newGameObject = CreateAndFitToCell(Wall[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_0_Basic_cyan:
			newGameObject = CreateAndFitToCell(Wall[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_0_Basic_yel:
			newGameObject = CreateAndFitToCell(Wall[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_1_stone_maz:
			newGameObject = CreateAndFitToCell(Wall[3], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_1_stone_cyan:
			newGameObject = CreateAndFitToCell(Wall[4], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_1_stone_yel:
			newGameObject = CreateAndFitToCell(Wall[5], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_2_stripe_maz:
			newGameObject = CreateAndFitToCell(Wall[6], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_2_stripe_cyan:
			newGameObject = CreateAndFitToCell(Wall[7], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_2_stripe_yel:
			newGameObject = CreateAndFitToCell(Wall[8], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_3_brick_maz:
			newGameObject = CreateAndFitToCell(Wall[9], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_3_brick_cyan:
			newGameObject = CreateAndFitToCell(Wall[10], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_3_brick_yel:
			newGameObject = CreateAndFitToCell(Wall[11], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_4_bisection_maz:
			newGameObject = CreateAndFitToCell(Wall[12], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_4_bisection_cyan:
			newGameObject = CreateAndFitToCell(Wall[13], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_4_bisection_yel:
			newGameObject = CreateAndFitToCell(Wall[14], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_5_kiss_maz:
			newGameObject = CreateAndFitToCell(Wall[15], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_5_kiss_cyan:
			newGameObject = CreateAndFitToCell(Wall[16], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_5_kiss_yel:
			newGameObject = CreateAndFitToCell(Wall[17], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_6_dance_maz:
			newGameObject = CreateAndFitToCell(Wall[18], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_6_dance_cyan:
			newGameObject = CreateAndFitToCell(Wall[19], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_6_dance_yel:
			newGameObject = CreateAndFitToCell(Wall[20], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_7_V_maz:
			newGameObject = CreateAndFitToCell(Wall[21], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_7_V_cyan:
			newGameObject = CreateAndFitToCell(Wall[22], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_7_V_yel:
			newGameObject = CreateAndFitToCell(Wall[23], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_8_bar_maz:
			newGameObject = CreateAndFitToCell(Wall[24], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_8_bar_cyan:
			newGameObject = CreateAndFitToCell(Wall[25], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_8_bar_yel:
			newGameObject = CreateAndFitToCell(Wall[26], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_9_gun_maz:
			newGameObject = CreateAndFitToCell(Wall[27], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_9_gun_cyan:
			newGameObject = CreateAndFitToCell(Wall[28], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_9_gun_yel:
			newGameObject = CreateAndFitToCell(Wall[29], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_10_eden_maz:
			newGameObject = CreateAndFitToCell(Wall[30], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_10_eden_cyan:
			newGameObject = CreateAndFitToCell(Wall[31], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Wall_10_eden_yel:
			newGameObject = CreateAndFitToCell(Wall[32], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.LongWall_0_train_maz:
			// The train and bus pieces snap to a 20/10 grid; the Log pieces below use 30/15.
			newGameObject = CreateAndFitToCell(LongWall[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.LongWall_0_train_cyan:
			newGameObject = CreateAndFitToCell(LongWall[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.LongWall_0_train_yel:
			newGameObject = CreateAndFitToCell(LongWall[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.LongWall_1_bus_maz:
			newGameObject = CreateAndFitToCell(LongWall[3], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.LongWall_1_bus_cyan:
			newGameObject = CreateAndFitToCell(LongWall[4], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.LongWall_1_bus_yel:
			newGameObject = CreateAndFitToCell(LongWall[5], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 20f, 10f, isLoad);
			break;
		case ObjectInfo.LongWall_2_Log_maz:
			newGameObject = CreateAndFitToCell(LongWall[6], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 30f, 15f, isLoad);
			break;
		case ObjectInfo.LongWall_2_Log_cyan:
			newGameObject = CreateAndFitToCell(LongWall[7], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 30f, 15f, isLoad);
			break;
		case ObjectInfo.LongWall_2_Log_yel:
			newGameObject = CreateAndFitToCell(LongWall[8], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 30f, 15f, isLoad);
			break;
		case ObjectInfo.JumpingPlat_0_Basic_origin:
			// Jumping platforms pass their prefab's tag so the record's Tag lets SaveData read
			// fUpPower and fForwardPower back from the matching component.
			newGameObject = CreateAndFitToCell(JumpingPlat[0], vPos, vScale, JumpingPlat[0].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.JumpingPlat_0_Basic_maz:
			newGameObject = CreateAndFitToCell(JumpingPlat[1], vPos, vScale, JumpingPlat[1].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;			
		case ObjectInfo.JumpingPlat_0_Basic_cyan:
			newGameObject = CreateAndFitToCell(JumpingPlat[2], vPos, vScale, JumpingPlat[2].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;				
		case ObjectInfo.JumpingPlat_0_Basic_yel:
			newGameObject = CreateAndFitToCell(JumpingPlat[3], vPos, vScale, JumpingPlat[3].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;	
		case ObjectInfo.Windmill_0_Basic_MC:
			newGameObject = CreateAndFitToCell(Windmill[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Windmill_0_Basic_MY:
			newGameObject = CreateAndFitToCell(Windmill[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Windmill_0_Basic_CY:
			newGameObject = CreateAndFitToCell(Windmill[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Door_0_bisection_maz:
			// Doors also record their prefab tag for the same power round trip.
			newGameObject = CreateAndFitToCell(Door[0], vPos, vScale, Door[0].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Door_0_bisection_cyan:
			newGameObject = CreateAndFitToCell(Door[1], vPos, vScale, Door[1].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Door_0_bisection_yel:
			newGameObject = CreateAndFitToCell(Door[2], vPos, vScale, Door[2].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.OnePieceGimic_MeteoTrigger:
			// Among the OnePieceGimic kinds, only MeteoTrigger and ThorwSpearTrigger record their
			// prefab tag; the others pass null.
			newGameObject = CreateAndFitToCell(OnePieceGimic[0], vPos, vScale, OnePieceGimic[0].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.OnePieceGimic_BatSurprise:
			newGameObject = CreateAndFitToCell(OnePieceGimic[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.OnePieceGimic_FountainTrigger:
			newGameObject = CreateAndFitToCell(OnePieceGimic[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.OnePieceGimic_DeadZone:
			newGameObject = CreateAndFitToCell(OnePieceGimic[3], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.OnePieceGimic_RoofZone:
			newGameObject = CreateAndFitToCell(OnePieceGimic[4], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.OnePieceGimic_ThorwSpearTrigger:
			newGameObject = CreateAndFitToCell(OnePieceGimic[5], vPos, vScale, OnePieceGimic[5].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.WaterFall_0_SewerPipe:
			newGameObject = CreateAndFitToCell(WaterFall[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.WaterFall_1_SewerGarbageWay:
			newGameObject = CreateAndFitToCell(WaterFall[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Ventilator_0_Basic:
			// Ventilator records its tag so SaveData keeps its powers.
			newGameObject = CreateAndFitToCell(Ventilator[0], vPos, vScale, Ventilator[0].tag, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Stone_0_Basic:
			newGameObject = CreateAndFitToCell(Stone[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Stone_1_LibertyStatue:
			newGameObject = CreateAndFitToCell(Stone[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Stone_2_WaterStone_Top:
			newGameObject = CreateAndFitToCell(Stone[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Stone_2_WaterStone_Origin:
			newGameObject = CreateAndFitToCell(Stone[3], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Stone_2_WaterStone_Bottom:
			newGameObject = CreateAndFitToCell(Stone[4], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.BlackBox_0_Basic:
			newGameObject = CreateAndFitToCell(Black[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.BlackBox_1_Long:
			newGameObject = CreateAndFitToCell(Black[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.ColorMushroom_0_maz:
			// The ColorMushroom pieces use the finest grid here, 4 units with a 2-unit offset.
			newGameObject = CreateAndFitToCell(ColorMushroom[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 4f, 2f, isLoad);
			break;
		case ObjectInfo.ColorMushroom_0_cyan:
			newGameObject = CreateAndFitToCell(ColorMushroom[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 4f, 2f, isLoad);
			break;
		case ObjectInfo.ColorMushroom_0_yel:
			newGameObject = CreateAndFitToCell(ColorMushroom[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 4f, 2f, isLoad);
			break;
		case ObjectInfo.Item_0_Heart:
			newGameObject = CreateAndFitToCell(Item[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Item_1_ColorPotion_S:
			newGameObject = CreateAndFitToCell(Item[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Item_1_ColorPotion_L:
			newGameObject = CreateAndFitToCell(Item[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.Item_2_Bubble:
			newGameObject = CreateAndFitToCell(Item[3], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City1:
			// City backgrounds use a 96-unit cell with a 50 offset, which is not half the cell: a
			// click at x 100 gives 1*96+50 = 146.
			newGameObject = CreateAndFitToCell(BackGround[0], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City2:
			newGameObject = CreateAndFitToCell(BackGround[1], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City3:
			newGameObject = CreateAndFitToCell(BackGround[2], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City4:
			newGameObject = CreateAndFitToCell(BackGround[3], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City5:
			newGameObject = CreateAndFitToCell(BackGround[4], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City_Building:
			newGameObject = CreateAndFitToCell(BackGround[5], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 80f, 40f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City_Falldown1:
			newGameObject = CreateAndFitToCell(BackGround[6], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 108f, 54f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City_Falldown2:
			newGameObject = CreateAndFitToCell(BackGround[7], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 54f, 27f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City_FalldownCross:
			newGameObject = CreateAndFitToCell(BackGround[8], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 54f, 27f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City_FalldownEnd:
			newGameObject = CreateAndFitToCell(BackGround[9], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 54f, 27f, isLoad);
			break;
		case ObjectInfo.BackGround_0_City_Sky:
			newGameObject = CreateAndFitToCell(BackGround[10], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer1:
			newGameObject = CreateAndFitToCell(BackGround[11], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_BasicSeam:
			newGameObject = CreateAndFitToCell(BackGround[12], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 10f, 5f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_Room:
			newGameObject = CreateAndFitToCell(BackGround[13], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 108f, 54f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_DarkRoom:
			newGameObject = CreateAndFitToCell(BackGround[14], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 108f, 54f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_Dirt:
			newGameObject = CreateAndFitToCell(BackGround[15], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 102f, 51f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_Falldown:
			newGameObject = CreateAndFitToCell(BackGround[16], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 54f, 27f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_FalldownCross:
			newGameObject = CreateAndFitToCell(BackGround[17], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 54f, 27f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_FalldownEnd:
			newGameObject = CreateAndFitToCell(BackGround[18], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 54f, 27f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer1_Basic_noPlat:
			newGameObject = CreateAndFitToCell(BackGround[19], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer2_Waterless:
			newGameObject = CreateAndFitToCell(BackGround[20], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer2_Waterless_noPlat:
			newGameObject = CreateAndFitToCell(BackGround[21], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 50f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_BlackPipe:
			// BlackPipe uses 32/15, and Brick below uses 96/48.
			newGameObject = CreateAndFitToCell(BackGround[22], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 32f, 15f, isLoad);
			break;
		case ObjectInfo.BackGround_1_Sewer_Brick:
			newGameObject = CreateAndFitToCell(BackGround[23], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 96f, 48f, isLoad);
			break;
		case ObjectInfo.BackGround_2_Forest1:
			newGameObject = CreateAndFitToCell(BackGround[24], vPos, vScale, null, _Layer, _UpPower, _ForwardPower, 72f, 36f, isLoad);
			break;
		}

        // Only new placements are appended to the records; count follows them for PlayerPrefs.
        if (isLoad == false)
        {
            CamelObjectList.Add(newGameObject);
            count++;
        }
	}

	/// <summary>
	/// Instantiates _Prefab, parents it under MapObject, applies its sorting order and powers, and
	/// appends it to GameObjectList. It returns a record of kind CurGameObject holding the final
	/// position, rotation and tag. For new placements the position is first snapped to a grid of
	/// _DistanceNum-sized cells offset by _CenterNum; loaded positions are used as given. The
	/// returned record carries no scale, order or powers.
	/// </summary>
	CamelGameObject CreateAndFitToCell(GameObject _Prefab, Vector3 vPos, Vector3 vScale, string _Tag, int _Layer, float _UpPower, float _ForwardPower, float _DistanceNum, float _CenterNum, bool isLoad = false)
	{
		GameObject	newGameObject;
		CamelGameObject camelInfo = new CamelGameObject();

		float posX 		= vPos.x; 
		float posY 		= vPos.y;
		// vPos.z is a rotation angle in degrees, not a depth.
		float posZ 		= vPos.z;
		float scaleX 	= vScale.x;
		float scaleY	= vScale.y;

        if (isLoad == false)
        {//처음에 생성하는 타일만
            // The four sign branches exclude each other and together cover every x/y sign
            // combination. The int cast truncates toward zero, so positive values step up from a
            // cell's lower edge and non-positive values step down from its upper edge. With 10/5,
            // x 23.7 gives 2*10+5 = 25.
            if (vPos.x > 0 && vPos.y > 0)
            {
                posX = ((int)(vPos.x / _DistanceNum)) * _DistanceNum + _CenterNum;
                posY = ((int)(vPos.y / _DistanceNum)) * _DistanceNum + _CenterNum;
            }

            // Non-positive example with 10/5: x -23.7 truncates to -2, giving -20-5 = -25. Any x
            // in (-10, 0], including exactly 0, lands at -5, and x -10 lands at -15.
            if (vPos.x <= 0 && vPos.y <= 0)
            {
                posX = ((int)(vPos.x / _DistanceNum)) * _DistanceNum - _CenterNum;
                posY = ((int)(vPos.y / _DistanceNum)) * _DistanceNum - _CenterNum;
            }

            // Mixed signs snap each axis by its own sign, e.g. (23.7, -41.2) with 10/5 becomes
            // (25, -45).
            if (vPos.x > 0 && vPos.y <= 0)
            {
                posX = ((int)(vPos.x / _DistanceNum)) * _DistanceNum + _CenterNum;
                posY = ((int)(vPos.y / _DistanceNum)) * _DistanceNum - _CenterNum;
            }

            if (vPos.x <= 0 && vPos.y > 0)
            {
                posX = ((int)(vPos.x / _DistanceNum)) * _DistanceNum - _CenterNum;
                posY = ((int)(vPos.y / _DistanceNum)) * _DistanceNum + _CenterNum;
            }
        }		

		// The instance's z is fixed at 0; the third input value becomes its rotation about Z.
		newGameObject = Instantiate(_Prefab, new Vector3(posX, posY, 0), Quaternion.Euler(new Vector3(0, 0, posZ)));
		// Scale comes from the caller: the prefab's own scale for clicks and the saved
		// ScaleX/ScaleY for loads. Z scale is fixed at 1.
		newGameObject.transform.localScale = new Vector3(scaleX, scaleY, 1);
		// GameObject.Find looks up MapObject by name on every spawn, so an active object with that
		// name must exist. SetParent keeps the world position, so the localPosition read later
		// equals it only if MapObject sits at the origin without rotation or scaling.
		newGameObject.transform.SetParent(GameObject.Find("MapObject").transform);

		// Sorting order is applied only to sprites; other prefabs ignore _Layer.
		if(newGameObject.GetComponent<SpriteRenderer>() != null)
		{
			newGameObject.GetComponent<SpriteRenderer>().sortingOrder = _Layer;
		}

		// Powers are chosen by the prefab's own tag, not by _Tag. Each listed tag's prefab must
		// carry the named component, or GetComponent returns null and the assignment throws.
		switch(_Prefab.tag)
		{
		case "JumpingPlat":
			JumpingPlat 	Obj0	= newGameObject.GetComponent<JumpingPlat>();
			Obj0.fUpPower			= _UpPower;
			Obj0.fForwardPower		= _ForwardPower;
			break;
		case "RedJumpingPlat":
			RedJumpingPlat 	Obj1	= newGameObject.GetComponent<RedJumpingPlat>();
			Obj1.fUpPower			= _UpPower;
			Obj1.fForwardPower		= _ForwardPower;
			break;
		case "BlueJumpingPlat":		
			BlueJumpingPlat	Obj2	= newGameObject.GetComponent<BlueJumpingPlat>();
			Obj2.fUpPower			= _UpPower;
			Obj2.fForwardPower		= _ForwardPower;
			break;
		case "YellowJumpingPlat":		
			YellowJumpingPlat	Obj3	= newGameObject.GetComponent<YellowJumpingPlat>();
			Obj3.fUpPower			= _UpPower;
			Obj3.fForwardPower		= _ForwardPower;
			break;
		case "MeteoTrigger":		
			Meteo	Obj4				= newGameObject.GetComponent<Meteo>();
			Obj4.fUpPower				= _UpPower;
			Obj4.fForwardPower			= _ForwardPower;
			break;
		case "Ventilator":		
			Ventilator	Obj5				= newGameObject.GetComponent<Ventilator>();
			Obj5.fUpPower					= _UpPower;
			Obj5.fForwardPower				= _ForwardPower;
			break;
		case "RedDoor":		
			RedDoor	Obj6					= newGameObject.GetComponent<RedDoor>();
			Obj6.fUpPower					= _UpPower;
			Obj6.fForwardPower				= _ForwardPower;
			break;
		case "BlueDoor":		
			BlueDoor	Obj7				= newGameObject.GetComponent<BlueDoor>();
			Obj7.fUpPower					= _UpPower;
			Obj7.fForwardPower				= _ForwardPower;
			break;
		case "YellowDoor":		
			YellowDoor	Obj8				= newGameObject.GetComponent<YellowDoor>();
			Obj8.fUpPower					= _UpPower;
			Obj8.fForwardPower				= _ForwardPower;
			break;
		}


		// Appended for new and loaded objects alike, which keeps this list index-aligned with
		// CamelObjectList.
		GameObjectList.Add(newGameObject);

		// CurGameObject, not the prefab, decides the saved kind, so callers must set it before
		// spawning.
		camelInfo.info				= CurGameObject;
		camelInfo.PosX				= posX;
		camelInfo.PosY				= posY;
		camelInfo.RotZ				= posZ;
		camelInfo.Tag				= _Tag;

		return camelInfo;
	}

	/// <summary>
	/// Refreshes each record from its live instance, then writes CamelObjectList to
	/// &lt;name&gt;.bin and StartState to &lt;name&gt;_state.bin, overwriting existing files. It
	/// then stores count in PlayerPrefs. GameObjectList is read with CamelObjectList's indexes, so
	/// the two lists must be aligned and of equal length.
	/// </summary>
	public void SaveData()
	{
		for(int i = 0; i < CamelObjectList.Count; i++)
		{
			// Position is read as localPosition under MapObject, and rotation comes from
			// localEulerAngles, which lies in 0 to 360 degrees.
			CamelObjectList[i].PosX				= GameObjectList[i].GetComponent<Transform>().localPosition.x;
			CamelObjectList[i].PosY				= GameObjectList[i].GetComponent<Transform>().localPosition.y;
			CamelObjectList[i].RotZ				= GameObjectList[i].GetComponent<Transform>().localEulerAngles.z;
			CamelObjectList[i].ScaleX			= GameObjectList[i].GetComponent<Transform>().localScale.x;
			CamelObjectList[i].ScaleY			= GameObjectList[i].GetComponent<Transform>().localScale.y;

			// Objects without a SpriteRenderer keep the order already in their record.
			if(GameObjectList[i].GetComponent<SpriteRenderer>() != null)
			{
			    CamelObjectList[i].OrderInLayer	= GameObjectList[i].GetComponent<SpriteRenderer>().sortingOrder;
			}

			// Only records with one of these tags get their powers refreshed; a null Tag matches
			// no case.
			switch(CamelObjectList[i].Tag)
			{
			case "JumpingPlat":
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<JumpingPlat>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<JumpingPlat>().fForwardPower;
				break;
			case "RedJumpingPlat":
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<RedJumpingPlat>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<RedJumpingPlat>().fForwardPower;
				break;
			case "BlueJumpingPlat":	
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<BlueJumpingPlat>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<BlueJumpingPlat>().fForwardPower;
				break;
			case "YellowJumpingPlat":		
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<YellowJumpingPlat>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<YellowJumpingPlat>().fForwardPower;
				break;
			case "MeteoTrigger":
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<Meteo>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<Meteo>().fForwardPower;
				break;
			case "Ventilator":
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<Ventilator>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<Ventilator>().fForwardPower;
				break;
			case "RedDoor":
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<RedDoor>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<RedDoor>().fForwardPower;
				break;
			case "BlueDoor":
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<BlueDoor>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<BlueDoor>().fForwardPower;
				break;
			case "YellowDoor":
				CamelObjectList[i].UpPower				= GameObjectList[i].GetComponent<YellowDoor>().fUpPower;
				CamelObjectList[i].ForwardPower			= GameObjectList[i].GetComponent<YellowDoor>().fForwardPower;
				break;
			}

		}

		//파일 저장
		//데이터 이름		
		string path = PathForDocumentsFile(SaveDataFileName + ".bin");

		// FileMode.Create truncates any existing file of this name.
		BinaryFormatter formatter = new BinaryFormatter();
		FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write);

		// The whole list is written as one BinaryFormatter object graph, so LoadData must read it
		// back as List<CamelGameObject>.
		formatter.Serialize(stream, CamelObjectList);
		stream.Close();

		// Cuts the four-character .bin suffix, so the path ending in Data.bin becomes the base for
		// Data_state.bin.
		path = path.Substring(0,path.Length - 4);

		BinaryFormatter binaryFormatter = new BinaryFormatter();
		FileStream fileStream = new FileStream(path + "_state.bin", FileMode.Create, FileAccess.Write);

		// StartState goes to its own file, separate from the record list.
		binaryFormatter.Serialize(fileStream, StartState);
		fileStream.Close();
		

		// The count is stored under the single key "Data", whatever the file name.
		PlayerPrefs.SetInt("Data", count);

	}

	/// <summary>
	/// Reads the record list and start state for LoadDataFileName. Once the .bin exists, the
	/// _state.bin is expected too, and opening it throws if it is missing. When the .bin is absent,
	/// the current lists are first saved under that name and then loaded back.
	/// </summary>
	public void LoadData()
	{
		string path 		= PathForDocumentsFile(LoadDataFileName + ".bin");

		// Base path without .bin, used to build the _state.bin name.
		string path2 		= path.Substring(0,path.Length - 4);

		// Only the .bin file is checked; the _state.bin is opened without a check.
		if(File.Exists(path))
		{
			BinaryFormatter 	formatter 		= new BinaryFormatter();
			FileStream 			fileStream 		= new FileStream(path, FileMode.Open, FileAccess.Read);

			// Replaces the list outright and leaves existing instances untouched. Start calls this
			// before any spawning, so GameObjectList is still empty then.
			CamelObjectList = (List<CamelGameObject>)formatter.Deserialize(fileStream);
			fileStream.Close();


			BinaryFormatter 	binaryFormatter 	= new BinaryFormatter();
			FileStream 			stream 				= new FileStream(path2 + "_state.bin", FileMode.Open, FileAccess.Read);

			// The cast must match the type SaveData wrote; a file holding another type throws
			// InvalidCastException.
			StartState = (StageStartState)binaryFormatter.Deserialize(stream);
			stream.Close();
		}
		else
		{
			//없을떈 로드
			string saveName = SaveDataFileName;
			// SaveData writes to SaveDataFileName, so the name is swapped temporarily to create
			// the missing files under the load name and then restored. With nothing placed yet,
			// this writes an empty list and a default StartState.
			SaveDataFileName = LoadDataFileName;
			SaveData();
			SaveDataFileName = saveName;
	    	// The second call finds the file just written and reads it, so the recursion goes one
	    	// level deep when the save succeeds.
	    	LoadData();
		}
	}


	/// <summary>
	/// Builds a path to _FileName inside a Data folder that depends on the platform: on iOS under a
	/// Documents folder beside the app data, on Android beside persistentDataPath's last folder,
	/// and elsewhere inside streamingAssetsPath. It returns a path only; the file itself is created
	/// by the caller.
	/// </summary>
	public string PathForDocumentsFile(string _FileName)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			path = path.Substring(0, path.LastIndexOf('/'));


			path += "/Data";

			return Path.Combine(Path.Combine(path, "Documents"), _FileName);
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
            string path = UnityEngine.Application.persistentDataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            // CheckFolder gets the parent folder and creates its Data subfolder when needed.
            CheckFolder(path);
            path += "/Data";

            return Path.Combine(path, _FileName);
        }else
		{
			// On other platforms the files live in streamingAssetsPath/Data.
			string path = Application.streamingAssetsPath;
			CheckFolder(path);
			path += "/Data";

			return Path.Combine(path, _FileName);
		}
	}

	/// <summary>
	/// Creates path/Data unless GetFiles lists an entry equal to the bare string Data. path itself
	/// must exist, or Directory.GetFiles throws. GetFiles lists files, not folders, and returns
	/// their full paths; CreateDirectory leaves an existing folder in place, so repeated calls keep
	/// the Data folder and its files.
	/// </summary>
	void CheckFolder(string path)
    {
        string[] folder = System.IO.Directory.GetFiles(path);
        bool check = false;
        foreach(string name in folder)
        {
            if(name == "Data")
            {
                check = true;
                break;
            }
        }

        if(check == false)
        {
            System.IO.Directory.CreateDirectory(path + "/Data");
        }

    }

}
