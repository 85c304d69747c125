/*
 * Holds boss health and the attack patterns: most pattern methods pick a random colour among
 * yellow, blue and red, tag the boss and its attack objects with it, set animator triggers and
 * sprites, then start a Boss_Move coroutine on this component to move the boss. Spawner coroutines
 * place crystals and black boxes relative to the boss. Update mirrors HP on the slider, drives the
 * hit flash and switches into the death state when HP first reaches zero. Because the movement
 * coroutines are started here, StopAllCoroutines in this class halts them too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss_Skill : MonoBehaviour {

	public float Boss_HP;
	public Slider BossHpSlider;

	public Boss_Crystal crystal;
	Transform t;
	Animator anim;
	public Animator Head_Anim;

	[HideInInspector] public Boss_Move boss_Move;

	public GameObject BigPunch;
	public GameObject[] BigPunchLong;
	Transform t_BigPunch;
	SpriteRenderer s_BigPunch;
	/// <summary>
	/// Indexed by colour as 0 yellow, 1 blue, 2 red, so it needs at least three entries; Spr_Laser
	/// uses the same order.
	/// </summary>
	public Sprite[] Spr_BigPunch;

	public GameObject Boss_Head;
	public GameObject Boss_Laser;
	SpriteRenderer s_Boss_Laser;
	public Sprite[] Spr_Laser;

	public GameObject Boss_ThreePunch;

	public Boss_BlackBox blackBox;

	SpriteRenderer Spr;
	/// <summary>
	/// Seconds since the last hit; GetDamage resets it, so Flicker shows red for 0.1 seconds.
	/// </summary>
	float FlickerTime;

	[HideInInspector] public bool IsDeath;
	public GameObject ResultView;
	public GameObject NextStageButton;
	public GameObject OriginCanvas;

	void Awake () {
		Spr = gameObject.GetComponent<SpriteRenderer> ();
		t = gameObject.GetComponent<Transform> ();
		anim = gameObject.GetComponent<Animator> ();
		boss_Move = gameObject.GetComponent<Boss_Move> ();
		t_BigPunch = BigPunch.GetComponent<Transform> ();
		s_BigPunch = BigPunch.GetComponent<SpriteRenderer> ();
		s_Boss_Laser = Boss_Laser.GetComponent<SpriteRenderer> ();

		// The slider range is fixed to the starting HP, so later HP values map onto that range.
		BossHpSlider.maxValue = Boss_HP;
		BossHpSlider.value = Boss_HP;
	}

	void Update()
    {
        BossHpSlider.value = Boss_HP;

        

        Flicker ();
		// Death runs once: IsDeath is set on the first frame HP is at or below zero, and after
		// that every frame stops coroutines again, halting any started here later.
		if (IsDeath == false) {
			if (Boss_HP <= 0) {
				OriginCanvas.SetActive (false);
				Boss_Head.SetActive (false);
				BigPunch.SetActive (false);
				IsDeath = true;
				StopAllCoroutines ();
				anim.SetTrigger ("tDeath");
			}
		} else {
			StopAllCoroutines ();
		}
	}
        
    public void GetDamage()
    { Boss_HP--;

        FlickerTime = 0;

    }

	void Flicker()
    {

        
		FlickerTime += Time.deltaTime;
		if (FlickerTime > 0.1f)
        {
            Spr.color = Color.white;
        }

		else
        {
			Spr.color = Color.red;
        }
    }

	/// <summary>
	/// Keys Z to N each start one pattern; the else-if chain lets at most one key act per frame.
	/// </summary>
	void KeyInput () {
		if (Input.GetKeyDown (KeyCode.Z)) {
			GroundAttack ();
		} else if (Input.GetKeyDown (KeyCode.X)) {
			Punch ();
		} else if (Input.GetKeyDown (KeyCode.C)) {
			BigPunchAttack ();
		} else if (Input.GetKeyDown (KeyCode.V)) {
			LaserAttack ();
		} else if (Input.GetKeyDown(KeyCode.B)) {
			StartCoroutine (boss_Move.ThreePunchMoveCoroutine ());
		} else if (Input.GetKeyDown (KeyCode.N)) {
			ThrowBlack ();
		}
	}

	public void GroundAttack () {		
		if (IsDeath) return;

		// Random.Range with ints excludes the upper bound, so ran is 0, 1 or 2 with equal odds.
		int ran = Random.Range (0, 3);
		if (ran == 0)
			anim.SetTrigger ("tGroundAttackBlue");
		else if (ran == 1)
			anim.SetTrigger ("tGroundAttackRed");
		else
			anim.SetTrigger ("tGroundAttackYellow");
	}

	public IEnumerator GroundAttackCoroutine (Boss_Crystal.Color color) {
		
		// Three crystals appear further out over time: at 0.2, 0.5 and 1.1 seconds, at +30, +40
		// and +70 on x from the boss, with second argument 1, 1.5 and 2.
		yield return new WaitForSeconds (0.2f);
		// Instantiated at the origin, then placed by Spawn.
		Boss_Crystal cr = Instantiate (crystal, new Vector3 (0, 0, 0), Quaternion.identity);
		cr.Spawn(color, 1, new Vector3(t.localPosition.x + 30, 2, 0));

		yield return new WaitForSeconds (0.3f);
		cr = Instantiate (crystal, new Vector3 (0, 0, 0), Quaternion.identity);
		cr.Spawn(color, 1.5f, new Vector3(t.localPosition.x + 40, 3, 0));

		yield return new WaitForSeconds (0.6f);
		cr = Instantiate (crystal, new Vector3 (0, 0, 0), Quaternion.identity);
		cr.Spawn(color, 2, new Vector3(t.localPosition.x + 70, 3, 0));
	}

	public void Punch () {

        if (IsDeath)
            return;

		int ran = Random.Range (0, 3);
		if (ran == 0)
		{
			anim.SetTrigger ("tPunchYellow");
			Boss_ThreePunch.tag = "Yellow";
			gameObject.tag = "Yellow";
            
		}
		else if (ran == 1){
			anim.SetTrigger ("tPunchBlue");
			Boss_ThreePunch.tag = "Blue";
			gameObject.tag = "Blue";
		}
		else {
			anim.SetTrigger ("tPunchRed");
			Boss_ThreePunch.tag = "Red";
			gameObject.tag = "Red";
		}
		StartCoroutine (boss_Move.PunchMoveCoroutine ());
	}
	/// <summary>
	/// 25 crystals, one every 0.03 seconds (about 0.75 seconds in all), each at a random integer
	/// offset of 30 to 119 on x.
	/// </summary>
	public IEnumerator EarthCrush (Boss_Crystal.Color color) {
		int cnt = 0;
		while (cnt < 25)
        {
			Boss_Crystal cr = Instantiate (crystal, new Vector3 (0, 0, 0), Quaternion.identity);

			cr.Spawn(color, Random.Range(1f, 2f), new Vector3(t.localPosition.x + Random.Range(30, 120), 3, 0));
			cnt++;
			yield return new WaitForSeconds (0.03f);
		}
	}

	public void BigPunchAttack () {
        if (IsDeath)
            return;
        
       

		int ran = Random.Range (0, 3);
		// The boss, the big punch and every long segment get the same colour tag.
		BigPunch.SetActive (true);
        
        if (ran == 0)
        {
			anim.SetTrigger ("tBigPunchYellow");
			gameObject.tag = "Yellow";
			BigPunch.tag = "Yellow";
			s_BigPunch.sprite = Spr_BigPunch [0];
			for (int i = 0; i < BigPunchLong.Length; i++) {
				BigPunchLong [i].tag = "Yellow";
			}
		}else if (ran == 1){
			anim.SetTrigger ("tBigPunchBlue");
			gameObject.tag = "Blue";
			BigPunch.tag = "Blue";
			s_BigPunch.sprite = Spr_BigPunch [1];
			for (int i = 0; i < BigPunchLong.Length; i++) {
				BigPunchLong [i].tag = "Blue";
			}
		}else {
			anim.SetTrigger ("tBigPunchRed");
			gameObject.tag = "Red";
			BigPunch.tag = "Red";
			s_BigPunch.sprite = Spr_BigPunch [2];
			for (int i = 0; i < BigPunchLong.Length; i++) {
				BigPunchLong [i].tag = "Red";
			}

		}
        
		StartCoroutine (boss_Move.BigPunchBackMoveCoroutine ());
	}

	public void LaserAttack () {
        
        if (IsDeath)
            return;

		int ran = Random.Range (0, 3);

		Boss_Head.SetActive (true);
		if (ran == 0) {
			Boss_Laser.tag = "Yellow";
			s_Boss_Laser.sprite = Spr_Laser [0];
		} else if (ran == 1) {
			Boss_Laser.tag = "Blue";
			s_Boss_Laser.sprite = Spr_Laser [1];
		} else {
			Boss_Laser.tag = "Red";
			s_Boss_Laser.sprite = Spr_Laser [2];
		}
		Boss_Head.SetActive (false);
		StartCoroutine (boss_Move.LaserBackMoveCoroutine ());
	}

	public void ThreePunchAttack () {

		// There is no IsDeath check here; the shown caller is ThreePunchMoveCoroutine, which
		// checks before stepping in.
		int ran = Random.Range (0, 3);
		Boss_ThreePunch.SetActive (true);
		if (ran == 0) {
			anim.SetTrigger ("tThreePunchYellow");
			Boss_ThreePunch.tag = "Yellow";
		}else if (ran == 1) {
			anim.SetTrigger ("tThreePunchBlue");
			Boss_ThreePunch.tag = "Blue";
		}else {
			anim.SetTrigger ("tThreePunchRed");
			Boss_ThreePunch.tag = "Red";
		}
	}

	public void SetTag_BlackPunch () {
		// Black overrides the colour tag ThreePunchAttack set.
		Boss_ThreePunch.tag = "Black";
	}

	public void ThrowBlack () {
        
        if (IsDeath)
            return;
        

		// Reuses the tEarthCrush trigger for the animation, while ThrowBackMoveCoroutine handles
		// movement and spawning.
		anim.SetTrigger ("tEarthCrush");
		StartCoroutine (boss_Move.ThrowBackMoveCoroutine ());
	}

	public IEnumerator ThrowBlackCoroutine () {
		int cnt = 0;
		// Six boxes at 0.06 second spacing, each from the boss's current local position with a
		// random second argument of 0.8 to 1.2.
		while (cnt < 6) {
			Boss_BlackBox box = Instantiate (blackBox, new Vector3 (0, 0, 0), Quaternion.identity);
			box.Spawn (t.localPosition, Random.Range (0.8f, 1.2f));
			cnt++;
			yield return new WaitForSeconds (0.06f);
		}
	}
}
