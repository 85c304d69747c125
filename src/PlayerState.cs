/*
 * Tracks the player's color, lives, protection meter and breath, and resolves contact with colored
 * triggers. Each frame, Update reads A, S and D on desktop or replays the last chosen color on
 * mobile, then updates protection and breath. Entering a trigger that matches the active color
 * grants effects, combo and protection points, while staying in a mismatched one costs a life
 * through TakeDamged, which blinks the models and gives one second of invulnerability. Dead clears
 * score counters, hides the player and returns it to the last checkpoint or the start point. Start
 * sizes protection gain and maximum life from saved upgrade levels.
 */
using UnityEngine;

public class PlayerState : MonoBehaviour {

	/// <summary>
	/// Overwritten in Start from the runtime platform.
	/// </summary>
	public bool bMobileVersion;

	private Animator PlayerAnim;
	private PlayerMove PlayerM;
	private SpriteRenderer BreathGageRender;

	public GameObject OriginModel;
	public GameObject MagentaModel;
	public GameObject CyanModel;
	public GameObject YellowModel;
	public GameObject ProtectEffect;
	public GameObject BreathGage;
	public GameObject HeartBeatSound;

	public LayerMask UiDetecter;

	private StartState SS;
	private Transform TStartPoint;
	private Transform TCheckPoint;
	[HideInInspector]
	public bool bUnBeat;
	[HideInInspector]
	public bool bProtect;
	public bool bDead;
	public int iLife;
	public int iMaxLife;
	/// <summary>
	/// Drained while protecting, and clamped to 30 when the protect input is released.
	/// </summary>
	public float fProtection;
	[HideInInspector]
	public int ProtectValue;
	private int iBlinkCount;
	private int iProtectSoundCount;
	public float fBreath = 15;
	/// <summary>
	/// Width of the breath bar; it shrinks by 0.4 per second, so 6 empties in 15 seconds, matching
	/// fBreath.
	/// </summary>
	public float fBreathGage = 6;
	public bool bRedSwitch;
	public bool bBlueSwitch;
	public bool bYellowSwitch;
	public bool bProtectSwitch;//버튼 온오프를 알려주는 스위치. 달리기에 관한 UI SP 버튼 스크립트도 참조.
	public bool bSuperProtect;//10보스 이상에서 무한부활 업적 완성후부터 작동합니다.
	public bool bProtectButton;

	/// <summary>
	/// While true, ColorChange leaves model visibility to the blink cycle.
	/// </summary>
	private bool bBlinkSwitch;
	/// <summary>
	/// Latched color choices on mobile, set by ColorChange so that KeepColor can reapply them each
	/// frame.
	/// </summary>
	private bool bRedSwitch_Mobile;
	private bool bBlueSwitch_Mobile;
	private bool bYellowSwitch_Mobile;

	/// <summary>
	/// Only looked up in the second boss stage, the only case where ColorChange reads it.
	/// </summary>
	private Boss2_Skill skill;

	void Start () {

		PlayerAnim = GetComponent<Animator> ();
		PlayerM = GetComponent<PlayerMove> ();
		TStartPoint = GameObject.FindWithTag ("StartPoint").transform;
		SS = FindObjectOfType<StartState> ();
		SetProtectValue ();
		SetMaxLife ();
		// The renderer is fetched only when swimming at start; Endurebreath only uses it in swim
		// mode.
		if (PlayerM.bSwimMode) {
			BreathGageRender = BreathGage.GetComponent<SpriteRenderer> ();
		}
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			bMobileVersion = true;
		}
		else
		{
			bMobileVersion = false;
		}

		if (GameManager.Call ().IsBoss2) {
			skill = FindObjectOfType<Boss2_Skill> ();
		}
		if (AchievementManager.Call().SuperRevive_ForBoss == true) {
			GameManager.Call ().ButtonUi [6].SetActive (true);
			bSuperProtect = true;
		}

	}

	void Update () {

		if (bMobileVersion == false) {
			ColorKeyInput ();
			CheatKey ();
		}

		if (bMobileVersion == true) {
			KeepColor ();//모바일 버전에서의 조작 방식 - 색이 변하면 계속 유지됩니다.
		}
		ProtectionKeyInput ();
		Endurebreath ();

	}

	private void ColorKeyInput () {

		// A takes priority over S, then D; with no key held, the player returns to white.
		if (Input.GetKey (KeyCode.A)) {
			RedOn();
		} else if (Input.GetKey (KeyCode.S)) {
			BlueOn();
		} else if (Input.GetKey (KeyCode.D)) {
			YellowOn();
		} else {
			WhiteOn();
		}

	}

	private void KeepColor () {

		// Reapplies the latched color; after WhiteOn clears the latches, white is reapplied every
		// frame.
		if (bRedSwitch_Mobile) {
			RedOn();
		} else if (bBlueSwitch_Mobile) {
			BlueOn();
		} else if (bYellowSwitch_Mobile) {
			YellowOn();
		} else {
			WhiteOn();
		}

	}

	public void ProtectionKeyInput () {

		// Refilling to 30 each frame keeps the meter from emptying.
		if (bSuperProtect == true) {
			fProtection = 30;
			GameManager.Call ().ProtectSlider.value = fProtection;
		}

		if (Input.GetKey (KeyCode.Q)||bProtectButton == true || bProtectSwitch == true) {
			// Drains 10 per second, so a full 30 lasts about 3 seconds. The meter may dip slightly
			// below zero before protection turns off.
			if (fProtection >= 0) {//fProtection값이 0이상이면 실행됩니다.

				bProtect = true;
				ProtectEffect.SetActive (true);
				fProtection -= 10f * Time.deltaTime;
				GameManager.Call ().ProtectSlider.value -= 10f * Time.deltaTime;
				GameManager.Call ().ButtonUi [3].SetActive (true);
				// Counts protected frames so the sound plays only on the first one; the count
				// resets on release.
				iProtectSoundCount++;
				if (iProtectSoundCount <= 1) {
					GameManager.Call ().TrunOnSE (4);
				}
				if (PlayerM.bSwimMode) {
					PlayerM.fSwimSpeed = 70f;
				}
			} else {

				bProtect = false;
				PlayerM.fSwimSpeed = 40f;
				ProtectEffect.SetActive (false);
				GameManager.Call ().ButtonUi [3].SetActive (false);

			}

		} else {

			// The clamp only applies after release, so gains while protecting can briefly push the
			// meter above 30.
			if (fProtection >= 30) {
				fProtection = 30;
			}
			bProtect = false;
			PlayerM.fSwimSpeed = 40f;
			ProtectEffect.SetActive (false);
			GameManager.Call ().ButtonUi [3].SetActive (false);
			iProtectSoundCount = 0;

		}

	}

	private void Endurebreath () {
		if (PlayerM.bSwimMode == false) {
			return;
		} else {

			fBreath -= 1f * Time.deltaTime;
			fBreathGage -= 0.4f * Time.deltaTime;
			BreathGage.transform.localScale = new Vector2 (fBreathGage, 0.6f);

			// Under 5 seconds of breath, the bar turns red and the hurry animation and heartbeat
			// start.
			if (fBreath <= 5) {
				BreathGageRender.color = Color.red;
				PlayerAnim.SetBool ("HurrySwimOn", true);
				HeartBeatSound.SetActive (true);
			} else {
				BreathGageRender.color = Color.green;
				PlayerAnim.SetBool ("HurrySwimOn", false);
				HeartBeatSound.SetActive (false);
			}
			if (fBreath <= 0) {
				
				// When breath runs out, the bar is hidden and the player dies; Revive shows it
				// again.
				BreathGage.SetActive (false);
				Dead ();
				return;

			}
		}
	}
		

	public void CheatKey () {

		if (Input.GetKeyDown (KeyCode.K)) {//치트(부분 이동)
			GameManager.Call ().GoToCheckPoint (TCheckPoint);
		}
		if (Input.GetKeyDown (KeyCode.R)) {//치트(목숨 보충)
			// The R cheat adds one life, never past the maximum.
			if (iLife >= iMaxLife) {
				return;
			}
			iLife += 1;
			GameManager.Call ().LifeUi ();
		}

	}

	public void WhiteOn () {
		ColorChange(0);
	}
	/// <summary>
	/// Each color setter also records the color as used when the achievement manager exists.
	/// </summary>
	public void RedOn () {
		ColorChange(1);
		if (AchievementManager.Call () != null) {
			AchievementManager.Call ().UsedRed = true;
		}
	}
	public void BlueOn() {
		ColorChange(2);
		if (AchievementManager.Call () != null) {
			AchievementManager.Call ().UsedBlue = true;
		}
	}
	public void YellowOn() {
		ColorChange(3);
		if (AchievementManager.Call () != null) {
			AchievementManager.Call ().UsedYellow = true;
		}
	}

	/// <summary>
	/// Index 0 is white, 1 red with the magenta model, 2 blue with cyan, 3 yellow; only three
	/// ButtonUi entries and one model change. In the second boss stage, a color matching the boss
	/// debuff returns before any change, so the previous color stays.
	/// </summary>
	private void ColorChange (int ColorIndex) {//색체인지

		if (ColorIndex == 0) {

			bRedSwitch = false;
			bBlueSwitch = false;
			bYellowSwitch = false;
			GameManager.Call ().ButtonUi [0].SetActive (false);
			GameManager.Call ().ButtonUi [1].SetActive (false);
			GameManager.Call ().ButtonUi [2].SetActive (false);
			if (bBlinkSwitch == false) {
				MagentaModel.SetActive (false);
				CyanModel.SetActive (false);
				YellowModel.SetActive (false);
				OriginModel.SetActive (true);
			}

			if (bMobileVersion == true) {

				bRedSwitch_Mobile = false;
				bBlueSwitch_Mobile = false;
				bYellowSwitch_Mobile = false;

			}

		}
		if (ColorIndex == 1) {
			if (GameManager.Call ().IsBoss2) {
				if (skill.debuffCol == Boss2_Skill.Debuff_Color.Red) {
					return;
				}
			}
			bRedSwitch = true;
			bBlueSwitch = false;
			bYellowSwitch = false;
			GameManager.Call ().ButtonUi [0].SetActive (true);
			GameManager.Call ().ButtonUi [1].SetActive (false);
			GameManager.Call ().ButtonUi [2].SetActive (false);
			if (bBlinkSwitch == false) {
				OriginModel.SetActive (false);
				CyanModel.SetActive (false);
				YellowModel.SetActive (false);
				MagentaModel.SetActive (true);
			}
			if (bMobileVersion == true) {

				bRedSwitch_Mobile = true;
				bBlueSwitch_Mobile = false;
				bYellowSwitch_Mobile = false;

			}

		}
		if (ColorIndex == 2) {
			if (GameManager.Call().IsBoss2) {
				if (skill.debuffCol == Boss2_Skill.Debuff_Color.Blue) {
					return;
				}
			}
			bRedSwitch = false;
			bBlueSwitch = true;
			bYellowSwitch = false;
			GameManager.Call ().ButtonUi [0].SetActive (false);
			GameManager.Call ().ButtonUi [1].SetActive (true);
			GameManager.Call ().ButtonUi [2].SetActive (false);
			if (bBlinkSwitch == false) {
				OriginModel.SetActive (false);
				MagentaModel.SetActive (false);
				YellowModel.SetActive (false);
				CyanModel.SetActive (true);
			}
			if (bMobileVersion == true) {

				bRedSwitch_Mobile = false;
				bBlueSwitch_Mobile = true;
				bYellowSwitch_Mobile = false;

			}

		}
		if (ColorIndex == 3) {

			if (GameManager.Call ().IsBoss2) {
				if (skill.debuffCol == Boss2_Skill.Debuff_Color.Yellow) {
					return;
				}
			}
			bRedSwitch = false;
			bBlueSwitch = false;
			bYellowSwitch = true;
			GameManager.Call ().ButtonUi [0].SetActive (false);
			GameManager.Call ().ButtonUi [1].SetActive (false);
			GameManager.Call ().ButtonUi [2].SetActive (true);
			if (bBlinkSwitch == false) {
				OriginModel.SetActive (false);
				MagentaModel.SetActive (false);
				CyanModel.SetActive (false);
				YellowModel.SetActive (true);
			}
			if (bMobileVersion == true) {

				bRedSwitch_Mobile = false;
				bBlueSwitch_Mobile = false;
				bYellowSwitch_Mobile = true;

			}

		}


	}

	/// <summary>
	/// Fires on every physics step inside a zone. A mismatched color costs a life each time, with
	/// the invulnerability window after a hit keeping this from draining several lives at once.
	/// Black always hurts, and Rainbow only hurts without protection.
	/// </summary>
	void OnTriggerStay2D (Collider2D _col) {

		if (ScoreManager.Call ().isGameOver()) {
			return;
		}
		switch (_col.tag) {
		case "Red":
			if (bRedSwitch == false) {
				TakeDamged ();
			}
			break;
		case "Blue":
			if (bBlueSwitch == false) {
				TakeDamged ();
			}
			break;
		case "Yellow":
			if (bYellowSwitch == false) {
				TakeDamged ();
			}
			break;
		case "Black":
			TakeDamged ();
			break;
		case "Rainbow":
			if (bProtect == false) {
				TakeDamged ();
			}
			break;

		}

	}

	/// <summary>
	/// Rewards once per entry. A matching color gives its effect and protection points, and active
	/// protection adds effect 0, so both can happen together. A plain jump plate always rewards
	/// with effect 4.
	/// </summary>
	void OnTriggerEnter2D (Collider2D _col) {

		if (ScoreManager.Call().isGameOver())
			return;
		switch (_col.tag) {
		case "Red":

			if (bRedSwitch == true) {
				CorrectColor (1);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}

			break;
		case "Blue":
			if (bBlueSwitch == true) {
				CorrectColor (2);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "Yellow":
			if (bYellowSwitch == true) {
				CorrectColor (3);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "Rainbow":
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "JumpingPlat":
			CorrectColor (4);
			AddProtetion (ProtectValue);
			break;
		case "RedJumpingPlat":
			if (bRedSwitch == true) {
				CorrectColor (1);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "BlueJumpingPlat":
			if (bBlueSwitch == true) {
				CorrectColor (2);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "YellowJumpingPlat":
			if (bYellowSwitch == true) {
				CorrectColor (3);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "RedDoor":
			if (bRedSwitch == true) {
				CorrectColor (1);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "BlueDoor":
			if (bBlueSwitch == true) {
				CorrectColor (2);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "YellowDoor":
			if (bYellowSwitch == true) {
				CorrectColor (3);
				AddProtetion (ProtectValue);
			}
			if (bProtect == true) {
				CorrectColor (0);
			}
			break;
		case "CheckPoint":
			TCheckPoint = _col.gameObject.transform;
			break;
		case "DeadZone":
			Dead ();
			break;

		}
	}
	/// <summary>
	/// In boss stages, indices up to 3 also spawn an attack particle. Index 0 records and counts
	/// protection use, and every call adds one combo.
	/// </summary>
	public void CorrectColor (int _EffectNum) {
		if (GameManager.Call().IsBoss || GameManager.Call().IsBoss2) {
			if (_EffectNum <=3) {
				EffectManager.Call().AttackParticleInstance (_EffectNum);
			}
		}
		if (_EffectNum == 0 && AchievementManager.Call () != null) {
			AchievementManager.Call ().UsedProtect = true;
			ScoreManager.Call ().ProtectCount ();
		}
		EffectManager.Call().PixelParticleInstance (_EffectNum);
		GameManager.Call().AddCombo (1);
	}
	/// <summary>
	/// Raises the meter and its slider by the same amount.
	/// </summary>
	public void AddProtetion (int _value) {
		fProtection += _value;
		GameManager.Call().ProtectSlider.value += _value;
	}

	/// <summary>
	/// The player dies on a hit only when iLife is already 0, so a maximum of 2 means the third hit
	/// kills. Earlier hits start the blink cycle and one second of invulnerability.
	/// </summary>
	public void TakeDamged () {

		if (bUnBeat == true || bProtect == true) {
			return;
		} else if (iLife == 0) {

			iLife -= 1;
			ScoreManager.Call ().CountHit ();
			GameManager.Call ().LifeUi ();
			Dead ();

		} else if (iLife > 0) {
			iLife -= 1;
			ScoreManager.Call ().CountHit ();
			GameManager.Call ().LifeUi ();
			// Set before blinking starts so that ColorChange cannot re-show models mid-blink.
			bBlinkSwitch = true;
			BlinkOff ();
			Revival ();
			GameManager.Call ().BrakeCombo ();
		}


	}

	private void Dead () {
		//획득 점수 초기화부분
		if (ScoreManager.Call().isGameOver()) {
			return;
		}
		ScoreManager.Call ().iJumpCount = 0;
		ScoreManager.Call ().iHitCount = 0;
		bSuperProtect = false;
		//보스 무한부활 업적이 해제되는 부분 코드입니다.
		if (GameManager.Call().IsBoss || GameManager.Call().IsBoss2) {
			AchievementManager.Call ().SuperRevive_ForBoss = false;
		}

		// The player is deactivated before being moved; Revive reactivates it.
		gameObject.SetActive (false);
		bDead = true;
		if (PlayerM.Rope != null) {
			Destroy (PlayerM.Rope.gameObject);
		}
		// Without a checkpoint, the starting mode is restored from StartState before returning to
		// the start point.
		if (TCheckPoint != null) {
			GameManager.Call ().GoToCheckPoint (TCheckPoint);
		} else {
			if (SS.bRunMode) {
				PlayerM.ModeChecker ("Run");
			}
			if (SS.bSwimMode) {
				PlayerM.ModeChecker ("Swim");
			}
			if (SS.bRopeMode) {
				PlayerM.ModeChecker ("Rope");
			}
			GameManager.Call ().GoToCheckPoint (TStartPoint);
		}
		GameManager.Call ().BrakeCombo ();
		ScoreManager.Call ().CountDead ();
		GameManager.Call ().DoFail (0);
	}

	/// <summary>
	/// Restores full life and, when swimming, refills the breath timer and bar.
	/// </summary>
	public void Revive () {
		gameObject.SetActive (true);
		bDead = false;

		if (PlayerM.bSwimMode) {
			BreathGage.SetActive (true);
			fBreath = 15;
			fBreathGage = 6;
		}
		iLife = iMaxLife;
		GameManager.Call ().LifeUi ();
	}

	/// <summary>
	/// OffUnBeat ends invulnerability and the blink guard together after one second.
	/// </summary>
	public void Revival () {
		bUnBeat = true;
		Invoke ("OffUnBeat", 1.0f);
	}
	private void OffUnBeat(){

		bBlinkSwitch = false;
		bUnBeat = false;

	}
	/// <summary>
	/// BlinkOff and BlinkOn alternate every 0.2 seconds and share iBlinkCount. From zero, the
	/// counts run hide 1, show 2, hide 3, show 4, then stop at 5 with the model visible, around 0.8
	/// seconds in.
	/// </summary>
	private void BlinkOff(){

		iBlinkCount += 1;
		if (iBlinkCount >= 5) {
			iBlinkCount = 0;
			return;
		}
		OriginModel.SetActive (false);
		MagentaModel.SetActive (false);
		CyanModel.SetActive (false);
		YellowModel.SetActive (false);
		Invoke ("BlinkOn", 0.2f);

	}
	private void BlinkOn(){

		iBlinkCount += 1;
		if (iBlinkCount >= 5) {
			iBlinkCount = 0;
			return;
		}
		if (bRedSwitch) {
			MagentaModel.SetActive (true);
		} else if (bBlueSwitch) {
			CyanModel.SetActive (true);
		} else if (bYellowSwitch) {
			YellowModel.SetActive (true);
		} else {
			OriginModel.SetActive (true);
		}

		Invoke ("BlinkOff", 0.2f);

	}
	/// <summary>
	/// GUARD levels 0 to 3 give 1 to 4 points; any other value leaves 0.
	/// </summary>
	private void SetProtectValue () {
		ProtectValue = 0;
		int guardtmp = GameInfo.savedata.GUARD;
		if (guardtmp == 0) {
			ProtectValue = 1;
		} else if (guardtmp == 1) {
			ProtectValue = 2;
		} else if (guardtmp == 2) {
			ProtectValue = 3;
		} else if (guardtmp == 3) {
			ProtectValue = 4;
		}
	}
	/// <summary>
	/// HP levels 0 to 3 give 2 to 5 lives, other values keep 2; current life is filled to the
	/// maximum.
	/// </summary>
	private void SetMaxLife (){
		iMaxLife = 2;
		int HpTemp = GameInfo.savedata.HP;
		if (HpTemp == 0) {
			iMaxLife = 2;
		} else if (HpTemp == 1) {
			iMaxLife = 3;
		} else if (HpTemp == 2) {
			iMaxLife = 4;
		} else if (HpTemp == 3) {
			iMaxLife = 5;
		}
		iLife = iMaxLife;
		GameManager.Call ().LifeUi ();
	}
}
