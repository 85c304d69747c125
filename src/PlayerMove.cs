/*
 * Runs a 2D player through three mutually exclusive modes each frame: run, swim and rope.
 * ModeChecker sets the mode flags, and a landing pose plays when no flag is set. Update first
 * calls GroundedCheck, which resets speed, jump flags, animator bools and camera flags on contact,
 * then dispatches to DoJump and DoMove, DoSwim or DoRope unless bKeyControllSwitch blocks input.
 * Jump input is the space key or the bJumpTouch flag, which is cleared once consumed. Every camera
 * change sets one CameraMove position flag true and the other four false.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

	private float fMoveSpeed = 30.0f;
	private float fJumpPower = 17.0f;

	private Rigidbody2D Myrid;
	/// <summary>
	/// Found once in Start; its five position flags are always written as a group so that only one
	/// framing is active.
	/// </summary>
	private CameraMove CameraMan;

	public LayerMask GroundDeteter;
	public LayerMask SlideDeteter;
	public LayerMask RoofDeteter;
	public LayerMask IceDeteter;

	public Animator PlayerAnim;
	public GameObject SlidingWater;
	[HideInInspector]
	public GameObject Rope;
	private Rope RopeCom;

	public Transform GroundCheker;
	public float GroundCheckRadius;
	public bool Grounded;

	public bool Jumping;
	public bool OnIce;

	[HideInInspector]
	public Vector2 PlayerStopPoint;

	public float fSwimSpeed;
	/// <summary>
	/// Starts at zero; holding the swim key raises it by 0.5 per frame up to 40, and releasing
	/// resets it to 15.
	/// </summary>
	private float fSwimUpPower;

	/// <summary>
	/// Seconds spent with no ground within 10 units below; reset on landing and by
	/// SetPlayerJumpInfo.
	/// </summary>
	private float fJumpTime;
	/// <summary>
	/// Limits the jump sound to once between landings.
	/// </summary>
	private int iJumpSoundCount;

	public bool bJumpTouch;
	public bool bRunMode;
	public bool bSwimMode;
	public bool bRopeMode;

	/// <summary>
	/// While true, the ground check still runs but no mode handler does.
	/// </summary>
	public bool bKeyControllSwitch;

	/// <summary>
	/// When true, both horizontal translations in DoMove are skipped.
	/// </summary>
	private bool bWallCheckSwitch;
	public bool bJumpSwitch;
	public bool bJumpingPlatSwitch;
	public bool bSlidingSwitch;

	/// <summary>
	/// Set by a jump-plate launch so landing is ignored until fDelayGroundCheck passes 0.5 seconds
	/// and the player has left the plate.
	/// </summary>
	private bool bCheckJumpPlat;
	private float fDelayGroundCheck;

	void Start () {

		Myrid = GetComponent<Rigidbody2D> ();
		CameraMan = FindObjectOfType<CameraMove> ();

	}

	void Update () {

		if(ScoreManager.Call().isGameOver())
		{
			// Freezing Y and rewriting the position keeps the body still while the rest of Update
			// is skipped.
			Myrid.constraints = RigidbodyConstraints2D.FreezePositionY;
			transform.position = new Vector3(PlayerStopPoint.x, PlayerStopPoint.y, transform.position.z);
			return;
		}

		// Runs before the mode handlers so landing resets apply to this frame's movement.
		GroundedCheck ();


		if (!bKeyControllSwitch) {//bKeyControllSwitch == false
			if (!bRunMode && !bSwimMode && !bRopeMode) {
				Default ();
			}
			if (bRunMode) {
				DoJump ();
				DoMove ();
			}
			if (bSwimMode) {
				DoSwim ();
			}
			if (bRopeMode) {
				DoRope ();
			}
		}


	}

	private void Default(){
		PlayerAnim.SetBool ("LandingOn", true);
	}

	private void DoMove () {//달리는 정책

		// After 0.8 seconds in the air, jumping is blocked and, unless launched by a jump plate,
		// forward speed falls by 20 per second while it is not negative, so 30 drops to about 0
		// after another 1.5 seconds.
		if (fJumpTime >= 0.8f) {
			PlayerAnim.SetBool ("StepJumpingPlatOn", false);
			bJumpSwitch = true;
			if (fMoveSpeed >= 0 && bJumpingPlatSwitch == false) {
				fMoveSpeed -= 20 * Time.deltaTime;
				PlayerAnim.SetBool ("LandingOn", true);
			}
		}
		if (!bWallCheckSwitch && !bSlidingSwitch) {
			transform.Translate (Vector2.right * fMoveSpeed * Time.deltaTime);
		}
		if (bSlidingSwitch && !bWallCheckSwitch) {
			fMoveSpeed = 50;//유체 내에서 빠른지 느린지 시각적으로 보여주는 부분
			// Sliding moves right at 50 and down at 25 units per second.
			Vector2 vec = new Vector2 (fMoveSpeed, -25);
			transform.Translate (vec * Time.deltaTime);
		}

	}

	private void DoJump () {//점프 하는 정책

		if (Input.GetKeyDown (KeyCode.Space)||bJumpTouch) {

			bJumpTouch = false;
			// Blocks a second jump until GroundedCheck clears the flag on landing.
			if (bJumpSwitch == false) {

				ScoreManager.Call ().JumpCount ();//조건에 의해 점프한것 카운팅
				PlayerAnim.SetBool ("JumpOn", true);
				bJumpSwitch = true;
				// Replaces the whole velocity; forward motion comes from Translate in DoMove, not
				// from the body.
				Myrid.velocity = Vector2.up * fJumpPower;
				// Restarting the delay timer keeps bCheckJumpPlat from being cleared by time left
				// over from an earlier launch.
				fDelayGroundCheck = 0;
				if (iJumpSoundCount == 0) {
					GameManager.Call().TrunOnSE(2);
					iJumpSoundCount = 1;
				}

			}

		}

	}

	private void DoSwim () {//수영하는 정책

		transform.Translate (Vector2.right * fSwimSpeed * Time.deltaTime);
		PlayerAnim.SetBool ("SwimOn", true);
		if (Input.GetKey (KeyCode.Space)||bJumpTouch) {
			// Frame-rate dependent ramp: from 15 after a release, about 50 held frames reach the
			// 40 cap.
			fSwimUpPower += 0.5f;
			Myrid.velocity = Vector2.up * fSwimUpPower;
			if (fSwimUpPower >= 40) {
				fSwimUpPower = 40;
			}
		} else {
			fSwimUpPower = 15;
		}

	}

	private void DoRope () {//줄을 타는 정책

		// Casts upward without a length limit against roof layers; the distance is only used after
		// a hit is confirmed.
		RaycastHit2D RoofCheck = Physics2D.Raycast (transform.position, Vector2.up, Mathf.Infinity, RoofDeteter);
		float roof_dist = Vector2.Distance(transform.position, RoofCheck.point);

		if (Input.GetKeyDown (KeyCode.Space)||bJumpTouch) {
			bJumpTouch = false;
			// With no roof above, a press only drops any existing rope.
			if (RoofCheck.collider == null) {
				//천장 위에 물체가 없을 경우
				if (Rope != null)
					Destroy (Rope);
				return;
			}
			if (Rope == null && RoofCheck.collider.tag == "RoofZone") {

				// A new rope is spawned only under a RoofZone-tagged roof at least 5 units away.
				if (roof_dist >= 5) {
					Rope = Instantiate (PrefabManager.Call().RopeStuff[0], transform.position, PrefabManager.Call().RopeStuff[0].transform.rotation);
					RopeCom = Rope.GetComponent<Rope> ();
					GameManager.Call().TrunOnSE(2);
				}

			} else if (RopeCom.bArriving) {

				// Once the rope has arrived, a press releases it, launching forward at (30, 20) or
				// back at (-5, 20) depending on the rope's position flag.
				if (RopeCom.bRopePositionSwitch) {
					Myrid.velocity = new Vector2 (30, 20);
				}
				if (!RopeCom.bRopePositionSwitch) {
					Myrid.velocity = new Vector2 (-5, 20);
				}
				Destroy (Rope);

			}

		}
		if (Rope != null) {
			// Keeps the rope anchored to the player every frame.
			Rope.transform.position = transform.position;
		}

	}

	void WallCheck () {//유체 안에서 벽을 체크하여 벽에 도달하면 벽에 붙어가는 부분

		// Probes 1 unit to the right for a ground-layer wall.
		RaycastHit2D RightWallCheck = Physics2D.Raycast (transform.position, Vector2.right, 1.0f, GroundDeteter);

		if (RightWallCheck.collider == null) {

			bWallCheckSwitch = false;
			PlayerAnim.SetBool("StopOn", false);

		}else if (RightWallCheck.collider != null) {

			bWallCheckSwitch = true;
			PlayerAnim.SetBool("StopOn", true);

		}
	}

	void GroundedCheck () {

		// Ground and ice are tested separately with the same circle, so both can be true.
		Grounded = Physics2D.OverlapCircle (GroundCheker.position, GroundCheckRadius, GroundDeteter);
		OnIce = Physics2D.OverlapCircle (GroundCheker.position, GroundCheckRadius, IceDeteter);

		// The launch guard lasts until 0.5 seconds of accumulated time have passed.
		if(fDelayGroundCheck > 0.5f){
			bCheckJumpPlat = false;
		}else{
			fDelayGroundCheck+= Time.deltaTime;
		}
		//바닥에 닿는 체크 하는 곳
		//◆땅에 처음 닿았을 때
		if (Grounded == true && bCheckJumpPlat == false || OnIce == true && bCheckJumpPlat == false) {

			// Runs on every frame the circle overlaps, not only the first, so these resets are
			// reapplied while standing.
			ModeChecker("Run");//모드체크
			Myrid.gravityScale = 3.0f;
			iJumpSoundCount = 0;
			CameraMan.BasicPosition = true;
			CameraMan.UpPosition = false;
			CameraMan.DownPosition = false;
			CameraMan.DownRightPosition = false;
			CameraMan.RopePosition = false;
			fJumpTime = 0;

			// Plain ground takes priority over ice when both overlap, giving speed 30 instead of
			// 50.
			if (Grounded == true) {
				fMoveSpeed = 30;
				PlayerAnim.SetBool ("IceOn", false);
			}else if (OnIce == true) {
				fMoveSpeed = 50;
				PlayerAnim.SetBool ("IceOn", true);
			}
			bJumpSwitch = false;
			bJumpingPlatSwitch = false;
			bSlidingSwitch = false;
			PlayerAnim.SetBool ("JumpOn", false);
			PlayerAnim.SetBool ("StepJumpingPlatOn", false);
			PlayerAnim.SetBool ("LandingOn", false);
			PlayerAnim.SetBool ("SwimOn", false);
			PlayerAnim.SetBool ("RopeOn", false);

		}

		// Swim and rope modes skip fall timing and slide detection.
		if (bSwimMode || bRopeMode) {
			return;
		}
		RaycastHit2D vec_cam = Physics2D.Raycast (transform.position, Vector2.down, 10.0f, GroundDeteter);
		if (vec_cam.collider == null) {
			fJumpTime += Time.deltaTime;
			PlayerAnim.SetBool("StopOn", false);

			// After 1.5 seconds with no ground within 10 units, the camera switches to its down
			// framing unless the player is launching or sliding.
			if (bJumpingPlatSwitch == false && fJumpTime >= 1.5f && bSlidingSwitch == false) {
				CameraMan.DownPosition = true;
				CameraMan.BasicPosition = false;
				CameraMan.UpPosition = false;
				CameraMan.DownRightPosition = false;
				CameraMan.RopePosition = false;
			}

		}
		// A slide surface within 4.6 units forces run mode and sliding.
		RaycastHit2D SlideCheck = Physics2D.Raycast (transform.position, Vector2.down, 4.6f, SlideDeteter);
		if(SlideCheck.collider != null){

			bRunMode = true;
			PlayerAnim.SetBool ("SlidingOn", true);
			PlayerAnim.SetBool ("LandingOn", false);
			PlayerAnim.SetBool ("SwimOn", false);
			bSlidingSwitch = true;
			bJumpSwitch = false;
			CameraMan.DownRightPosition = true;
			CameraMan.DownPosition = false;
			CameraMan.BasicPosition = false;
			CameraMan.UpPosition = false;
			CameraMan.RopePosition = false;
			SlidingWater.SetActive(true);

		}else{
			SlidingWater.SetActive(false);
		}
		// Sliding only ends when no slide surface lies within 20 units, so gaps shorter than that
		// keep it going.
		RaycastHit2D end_of_the_road = Physics2D.Raycast (transform.position, Vector2.down, 20.0f, SlideDeteter);
		if (end_of_the_road.collider == null) {
			PlayerAnim.SetBool ("SlidingOn", false);
			bSlidingSwitch = false;
		}

	}

	/// <summary>
	/// Launches the player from a jump plate; fFowardPower stays the run speed until the next
	/// landing resets it.
	/// </summary>
	public void SetPlayerJumpInfo (float fFowardPower, float fUpPower) {

		PlayerAnim.SetBool ("StepJumpingPlatOn", true);
		PlayerAnim.SetBool ("LandingOn", true);
		GameManager.Call().TrunOnSE(3);

		bJumpingPlatSwitch = true;
		bJumpSwitch = true;
		bSlidingSwitch = false;
		CameraMan.UpPosition = true;
		CameraMan.BasicPosition = false;
		CameraMan.DownPosition = false;
		CameraMan.DownRightPosition = false;
		CameraMan.RopePosition = false;
		fMoveSpeed = fFowardPower;
		Myrid.velocity = Vector2.up * fUpPower;
		fJumpTime = 0;
		bCheckJumpPlat = true;
		fDelayGroundCheck = 0;
	}


	/// <summary>
	/// Switches to rope mode and spawns a rope only if none exists.
	/// </summary>
	public void SetIntoTheRopeZone () {

		ModeChecker ("Rope");
		if (Rope == null) {
			Rope = Instantiate (PrefabManager.Call().RopeStuff[0], transform.position, PrefabManager.Call().RopeStuff[0].transform.rotation);
			RopeCom = Rope.GetComponent<Rope> ();
			PlayerAnim.SetBool ("RopeOn", true);
		}
		CameraMan.RopePosition = true;
		CameraMan.BasicPosition = false;
		CameraMan.UpPosition = false;
		CameraMan.DownPosition = false;
		CameraMan.DownRightPosition = false;

	}


	/// <summary>
	/// Unknown names leave all three mode flags unchanged.
	/// </summary>
	public void ModeChecker (string _ModeName) {

		switch (_ModeName) {
		case "Run":
			bRunMode = true;
			bSwimMode = false;
			bRopeMode = false;
			break;
		case "Swim" :
			bRunMode = false;
			bSwimMode = true;
			bRopeMode = false;
			break;
		case "Rope":
			bRunMode = false;
			bSwimMode = false;
			bRopeMode = true;
			break;
		}

	}
}
