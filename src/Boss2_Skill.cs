/*
 * Keeps the boss pinned to the camera's x position and runs its colored attacks, hit flicker and
 * death. Each attack picks one of three colors with Random.Range(0, 3), plays the matching
 * animation or effect and writes the color name as the tag of the hitbox objects. The beam attacks
 * share m_BeamMove, m_fBemaMoveSpeed and bIsBreakGround. Setting m_BeamMove makes BreathBeam slide
 * t_Beam left every frame until it resets, and while bIsBreakGround is true, ground or colored
 * objects entering the boss's trigger drop, fade and are destroyed. When Boss_HP reaches zero,
 * Update runs the death sequence once and hands the player to EndPoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss2_Skill : MonoBehaviour {

    /// <summary>
    /// This also becomes the slider's maximum in Awake. GetDamage takes 1 per hit, so the default
    /// 150 takes 150 hits before death.
    /// </summary>
    public float Boss_HP = 150.0F;          // 보스 체력
    /// <summary>
    /// Indexed by curColor in TailBeam: 0 blue, 1 red, 2 yellow.
    /// </summary>
    public ParticleSystem[] beamEff = new ParticleSystem[3];
    /// <summary>
    /// Five entries are required, since Awake, Breath, TailBeam and RainbowBeamAnimation all loop
    /// over indices 0 to 4.
    /// </summary>
    public GameObject[] Beam_Box = new GameObject[5];   // 빔 히트박스
    /// <summary>
    /// Same order as Beam_Box; BreathBeam switches these sizes between the two vec_breathBeam
    /// values.
    /// </summary>
    private BoxCollider2D[] Beam_Box_Coll = new BoxCollider2D[5];
    /// <summary>
    /// Units per second that t_Beam moves left. Breath sets 25 and both tail beams set 15, so the
    /// inspector value only lasts until the first beam attack.
    /// </summary>
    public float m_fBemaMoveSpeed = 15.0F;  // 브레스 빔 움직이는 속도
    public GameObject[] Tail_Box = new GameObject[3];   // 찌르는 공격 히트박스 (Tail_Box[0] : anim시 개별적 활성화, Tail_Box[1] : 공격 피니시)
    /// <summary>
    /// Set by Debuff and held for fDebuff_Cnt seconds, after which Update puts it back to None.
    /// </summary>
    [HideInInspector]
    public Debuff_Color debuffCol = Debuff_Color.None;
    /// <summary>
    /// Shown by the index of Debuff's random pick: 0 blue, 1 red, 2 yellow.
    /// </summary>
    public GameObject[] debuffEff = new GameObject[3];
    /// <summary>
    /// Shown by Breath in the same 0 blue, 1 red, 2 yellow order, and all hidden together 1.5
    /// seconds later.
    /// </summary>
    public GameObject[] FireEff = new GameObject[3];
    /// <summary>
    /// The first size is applied to every beam collider once t_Beam passes x -30 and the second
    /// when it passes -50 and resets, so each new beam starts with the second.
    /// </summary>
    private Vector2[] vec_breathBeam = new Vector2[2] { new Vector2(3.0F, 20.0F), new Vector2(3.0F, 5.0F) };
    /// <summary>
    /// Acts as a latch so the death block in Update runs only once; the delayed attack methods also
    /// return early when it is set.
    /// </summary>
    [HideInInspector]
    public bool IsDeath = false;            // 보스 사망 확인
    /// <summary>
    /// GetDamage resets this to 0 and Flicker adds frame time, tinting the sprite red until it
    /// passes 0.1 seconds.
    /// </summary>
    private float FlickerTime = 0.0F;       // 보스가 맞았을 때 점멸하는 시간 계산
    public Slider BossHpSlider;

    Transform t;
    Animator anim;
    public Animator Tail_anim, Ball_anim;
    SpriteRenderer Spr;
    Transform t_Camera;             // 카메라 위치 변수
    public Transform t_Beam;        // 카메라 움직임에 따른 브레스 빔 위치 변수
    /// <summary>
    /// Set by every beam attack and cleared by BreathBeam when the beam resets.
    /// </summary>
    private bool m_BeamMove;

    /// <summary>
    /// Seconds left on the current debuff color; Debuff sets it to 3.
    /// </summary>
    public float fDebuff_Cnt;
    public ParticleSystem RainbowBeam;

    /// <summary>
    /// Gates OnTriggerEnter2D. TailStab, TailBeam and RainbowBeamEffSetActive turn it on, while
    /// Breath and the beam reset turn it off.
    /// </summary>
    public bool bIsBreakGround;

    /// <summary>
    /// Debuff does not map by enum order: its random 0 becomes Blue, 1 becomes Red and 2 becomes
    /// Yellow.
    /// </summary>
    public enum Debuff_Color
    {
        Yellow,
        Blue,
        Red,
        None
    };

    public GameObject GameStartActiveObject;        // 게임 시작시 활성화 되는 오브젝트 (보스 Debuff 생성기)
    public GameObject OriginCanvas;                 // 게임 시작시 비활성화 시킬 보스 체력바 캔버스
    /// <summary>
    /// Fetched from GameManager only when the boss dies.
    /// </summary>
    private Transform t_player;                     // Player Transform 참조해오는 변수
    private EndPoint end;
    /// <summary>
    /// Color picked by TailBeamAnimation and read by TailBeam 0.5 seconds later, so the beam effect
    /// and tags match the tail animation.
    /// </summary>
    private int curColor;

    private void Awake()
    {
        Spr = gameObject.GetComponent<SpriteRenderer>();
        t = gameObject.GetComponent<Transform>();
        anim = gameObject.GetComponent<Animator>();

        BossHpSlider.maxValue = Boss_HP;         // 슬라이더의 최대 벨류와 Boss_HP를 물리고
        BossHpSlider.value = Boss_HP;            // 초기 밸류를 Boss_HP와 물려요
        
        // Awake에서 작동 시켜주는 이유는 Awake에서 활성/비활성화 여부가 결정되기 때문
        for (int i = 0; i < 5; i++)
        {
            // Each Beam_Box must carry a BoxCollider2D, since BreathBeam resizes these without a
            // null check.
            Beam_Box_Coll[i] = Beam_Box[i].GetComponent<BoxCollider2D>();
        }
    }

    void Start()
    {
        // Start runs after every Awake, so the Boss2_Camera is in place. One must exist, because
        // Update reads t_Camera every frame.
        t_Camera = FindObjectOfType<Boss2_Camera>().gameObject.GetComponent<Transform>();
    }

    void Update()
    {
        // For example, a camera at x 10 puts the boss at x 35, with y fixed at 22.1.
        t.localPosition = new Vector3(t_Camera.localPosition.x + 25.0F, 22.1F, 0.0F);                        // Bossprefab의 Position을 카메라 포지션 + 25로 설정해서 보스가 카메라를 따라다니게함


        if (IsDeath == false && Boss_HP <= 0.0F)
        {
            OriginCanvas.SetActive(false);
            Tail_anim.gameObject.SetActive(false);
            IsDeath = true;
            // This halts any running GroundFadeOut fades, but pending Invoke calls still fire,
            // which is why TailBeam and RainbowBeamEffSetActive check IsDeath themselves.
            StopAllCoroutines();
            anim.SetTrigger("tDeath");

            if (t_player == null)
            {
                t_player = GameManager.Call().GetPlayerTrans();
            }

            // Ends the stage through the same path as the player reaching the EndPoint, so an
            // EndPoint must be in the scene.
            EndPoint _EP = FindObjectOfType<EndPoint>();
            _EP.OnPlayerTrigger(t_player.gameObject);
        }

        // Example: Debuff sets 3.0, which counts down by frame time; once it is 0 or below, the
        // color drops to None on the following frame.
        if (fDebuff_Cnt > 0.0F)
        {
            fDebuff_Cnt -= Time.deltaTime;
        }
        else
        {
            debuffCol = Debuff_Color.None;
        }
        BreathBeam();                                                           // Beam 사정거리 이동
        BossHpSlider.value = Boss_HP;                                           // 보스 체력을 뜻 하는 Boss_HP가 매 프레임 - 당해 Slider 밸류에 대입되게
        Flicker();                                                              // 보스 피공격 시 점멸하는 함수
    }

    private void KeyInput()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            TailBeamAnimation();
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            TailStab();
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            anim.SetTrigger("tDebuff");
        }

        if (Input.GetKeyDown(KeyCode.V))
        {
            RainbowBeamAnimation();
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            anim.SetTrigger("tAttack");
        }

        if (Input.GetKeyDown(KeyCode.N))
        {
            anim.SetTrigger("tBallAttack");
        }
    }

    public void StartGameObject()
    {
        GameStartActiveObject.SetActive(true);
    }

    public void BallAttack()
    {
        if (IsDeath == true)
            return;
        // The integer overload excludes the upper bound, so only 0, 1 and 2 come out.
        switch (Random.Range(0, 3))
        {
            case 0: Ball_anim.SetTrigger("tBlue_Ball"); break;
            case 1: Ball_anim.SetTrigger("tRed_Ball"); break;
            case 2: Ball_anim.SetTrigger("tYellow_Ball"); break;
        }
    }

    public void Debuff()
    {
        if (IsDeath == true)
            return;
        // A new debuff refreshes the timer to a full 3 seconds even if one is still running.
        fDebuff_Cnt = 3.0F;
        int _randomValue = Random.Range(0, 3);
        SetDebuffEff(_randomValue);

        switch (_randomValue)
        {
            case 0:
                debuffCol = Debuff_Color.Blue;
                break;
            case 1:
                debuffCol = Debuff_Color.Red;
                break;
            case 2:
                debuffCol = Debuff_Color.Yellow;
                break;
        }
    }

    private void SetDebuffEff(int rnd)
    {
        debuffEff[rnd].SetActive(true);
        // Hides the effect after 2.5 seconds, shortly before the 3-second debuff ends.
        Invoke("DisableDebuffEff", 2.5f);
    }

    /// <summary>
    /// Hides all three effects, whichever one was shown.
    /// </summary>
    public void DisableDebuffEff()
    {
        for(int i=0; i< 3; i++)
        {
            debuffEff[i].SetActive(false);
        }
    }

    /// <summary>
    /// The breath beam moves faster than the tail beams and leaves bIsBreakGround off, so it breaks
    /// no ground; its fire effect is hidden after 1.5 seconds.
    /// </summary>
    public void Breath()
    {
        if (IsDeath == true)
            return;
        int rndInt = Random.Range(0, 3);
        string tempTag = string.Empty;
        switch (rndInt)
        {
            case 0: FireEff[0].SetActive(true); tempTag = "Blue";  break;
            case 1: FireEff[1].SetActive(true); tempTag = "Red";   break;
            case 2: FireEff[2].SetActive(true); tempTag = "Yellow";break;
        }

        for(int i=0; i< 5; i++)
        {
            Beam_Box[i].tag = tempTag;
        }

        m_BeamMove = true;
        m_fBemaMoveSpeed = 25.0F;
        bIsBreakGround = false;
        Invoke("BreathFinished", 1.5f);
    }

    private void BreathFinished()
    {
        for(int i=0; i<3; i++)
        {
            FireEff[i].SetActive(false);
        }
    }

    /// <summary>
    /// Example at speed 15 from the reset position x -8: the beam passes -30 after about 1.47
    /// seconds and -50 after 2.8 seconds. At speed 25 these take 0.88 and 1.68 seconds.
    /// </summary>
    private void BreathBeam()
    {
        if (m_BeamMove == true)
        {
            t_Beam.localPosition += new Vector3(-m_fBemaMoveSpeed * Time.deltaTime, 0, 0);      // 빔 이동 시킴과 동시에
            // Re-applied on every frame while the beam is between -30 and -50.
            if (t_Beam.localPosition.x < -30.0F)                                               // -30 지점에서
            {
                for(int i=0; i<5; i++)
                    Beam_Box_Coll[i].size = vec_breathBeam[0];                           // 히트 박스 크기 축소
            }
            if (t_Beam.localPosition.x < -50.0F)
            {
                for(int i=0; i<5; i++)
                    Beam_Box_Coll[i].size = vec_breathBeam[1];
                bIsBreakGround = false;
                m_BeamMove = false;                                                 // 위치 변경 후 Beam 의 움직임을 멈추게 한다.
                t_Beam.localPosition = new Vector3(-8, -10, 0);                     // Beams X,Y,Z 로컬 포지션을 원위치시킴
            }
        }
    }

    

    /// <summary>
    /// Tags all three tail hitboxes with the stab's color and turns on ground breaking, which stays
    /// on until Breath or a beam reset clears it.
    /// </summary>
    public void TailStab()
    {
        int rndInt = Random.Range(0, 3);
        string tempTag = string.Empty;
        switch (rndInt)
        {
            case 0:
                Tail_anim.SetTrigger("tStab_Blue");
                tempTag = "Blue";
                break;
            case 1:
                Tail_anim.SetTrigger("tStab_Red");
                tempTag = "Red";
                break;
            case 2:
                Tail_anim.SetTrigger("tStab_Yellow");
                tempTag = "Yellow";
                break;
        }

        for(int i=0; i< 3; i++)
        {
            Tail_Box[i].tag = tempTag;
        }
        bIsBreakGround = true;
    }

    /// <summary>
    /// Each hit removes one HP and restarts the red flicker.
    /// </summary>
    public void GetDamage()
    {
        Boss_HP -= 1.0F;
        FlickerTime = 0.0F;
    }

    public void TailBeamAnimation()
    {
        int rndInt = Random.Range(0, 3);
        switch (rndInt)
        {
            case 0: Tail_anim.SetTrigger("tBeam_Blue"); break;
            case 1: Tail_anim.SetTrigger("tBeam_Red"); break;
            case 2: Tail_anim.SetTrigger("tBeam_Yellow"); break;
        }
        curColor = rndInt;
        // The beam itself starts half a second after the tail animation trigger.
        Invoke("TailBeam", 0.5f);
    }

    /// <summary>
    /// Called through Invoke from TailBeamAnimation. It plays the effect for curColor, retags the
    /// beam boxes and starts the beam at speed 15 with ground breaking on.
    /// </summary>
    public void TailBeam()
    {
        if (IsDeath == true)
            return;
        string tempTag = string.Empty;
        switch (curColor)
        {
            case 0:
                beamEff[0].gameObject.SetActive(true);
                beamEff[0].Play();
                tempTag = "Blue";
                break;
            case 1:
                beamEff[1].gameObject.SetActive(true);
                beamEff[1].Play();
                tempTag = "Red";
                break;
            case 2:
                beamEff[2].gameObject.SetActive(true);
                beamEff[2].Play();
                tempTag = "Yellow";
                break;
        }

        for(int i=0; i<5; i++)
        {
            Beam_Box[i].tag = tempTag;
        }
        bIsBreakGround = true;
        m_BeamMove = true;
        m_fBemaMoveSpeed = 15.0F;
    }
    
    public void RainbowBeamAnimation()
    {
        // Tags are set at once, while the effect and beam movement start 0.5 seconds later in
        // RainbowBeamEffSetActive.
        Tail_anim.SetTrigger("tBeam_Rainbow");
        for (int i = 0; i < 5; i++)
            Beam_Box[i].tag = "Rainbow";
        Invoke("RainbowBeamEffSetActive", 0.5f);
    }

    public void RainbowBeamEffSetActive()
    {
        if (IsDeath == true)
            return;
        RainbowBeam.Play();
        bIsBreakGround = true;
        m_BeamMove = true;
        m_fBemaMoveSpeed = 15.0F;
    }

    void Flicker()
    {
        // Example: right after a hit FlickerTime is 0, so the sprite is red for about 0.1 seconds
        // and then white on every later frame until the next hit.
        FlickerTime += Time.deltaTime;
        if (FlickerTime > 0.1F)
            Spr.color = Color.white;
        else
            Spr.color = Color.red;
    }

    private void OnTriggerEnter2D(Collider2D _col)
    {
        if (!bIsBreakGround)
            return;
        if (IsDeath == true)
            return;
        // Rainbow-tagged objects are not in this list, so they are never broken.
        if (_col.tag.Equals("Ground") || _col.tag.Equals("Red") || _col.tag.Equals("Blue") || _col.tag.Equals("Yellow"))
        {
            // An existing Rigidbody2D marks an object as already broken, so each object is handled
            // only once.
            if (_col.gameObject.GetComponent<Rigidbody2D>() == null)
            {
                _col.gameObject.AddComponent<Rigidbody2D>();
                _col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.3F;
                // The object must carry a BoxCollider2D and a SpriteRenderer, or these calls
                // throw.
                _col.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.6F, 0.3F);

                // Only fully opaque objects start a fade, but every handled object is destroyed
                // after 2 seconds.
                if (_col.gameObject.GetComponent<SpriteRenderer>().color.a >= 1.0F)
                {
                    StartCoroutine(GroundFadeOut(_col.gameObject.GetComponent<SpriteRenderer>()));
                }
                Destroy(_col.gameObject, 2.0F);
            }
        }
    }

    public IEnumerator GroundFadeOut(SpriteRenderer _spr)
    {
        // Alpha falls by 0.5 per second, so a fully opaque sprite reaches 0 in 2 seconds, matching
        // the Destroy delay. The null check ends the loop once the object is gone.
        while (_spr != null && _spr.color.a > 0.0F)
        {
            _spr.color = new Color(_spr.color.r, _spr.color.g, _spr.color.b, _spr.color.a - (0.5F * Time.deltaTime));
            yield return null;
        }
    }
}
