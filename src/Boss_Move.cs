/*
 * Positions the boss relative to the camera: while grounded, Update pins it fDistanceFromPlayer
 * behind the camera at a fixed height, and the attack coroutines move the boss only by changing
 * that distance. Boss_Skill picks an attack and starts the matching coroutine here, which fires
 * animation triggers, Boss2_Camera shakes and Boss_Skill spawners, and some schedule FrontMove to
 * walk back to 40. EarthCrushCoroutine takes over the height through bIsSky. The trigger handler
 * knocks loose the ground and coloured tiles the boss touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss_Move : MonoBehaviour
{
    Boss2_Camera boss_Camera;
    Boss_Skill boss_Skill;
    Boss_Effect boss_Eff;

    Transform t;
    Transform t_camera;
    bool bIsSky;

    Animator anim;


    /// <summary>
    /// Boss x is camera x minus this value while grounded; Awake sets 40, and attacks push it
    /// toward 80 (further back) or -50 (ahead of the camera).
    /// </summary>
    public float fDistanceFromPlayer;

    public GameObject GroundPrefab;
    public GameObject GameStartActiveObject; // 첫 패턴 시작 시 활성화 될 오브젝트
    
    void Awake()
    {
        t = gameObject.GetComponent<Transform>();
        anim = gameObject.GetComponent<Animator>();
        boss_Skill = gameObject.GetComponent<Boss_Skill>();
        boss_Eff = gameObject.GetComponent<Boss_Effect>();
        fDistanceFromPlayer = 40f;
        bIsSky = false;
    }

    void Start()
    {
        boss_Camera = FindObjectOfType<Boss2_Camera>();
        t_camera = boss_Camera.gameObject.GetComponent<Transform>();
    }

    void Update()
    {
        if (boss_Skill.IsDeath) return;

        if (bIsSky == false)
        {
            t.localPosition = new Vector3(t_camera.localPosition.x - fDistanceFromPlayer, 17.765f, 0);
        }
    }

    public void BossRoundStart() { GameStartActiveObject.SetActive(true); }





    public void ShakeCamera(float fTime)
    {
        StartCoroutine(boss_Camera.ShakeCoroutine(fTime));
    }

    public IEnumerator PunchMoveCoroutine()
    {
        StartCoroutine(boss_Camera.ShakeCoroutine(1.5f));
        // At 70 units per second, going from the resting 40 down to -50 takes about 1.3 seconds;
        // nothing in this coroutine returns the boss to 40.
        while (fDistanceFromPlayer > -50)
        {
            fDistanceFromPlayer -= 70 * Time.deltaTime;
            yield return null;
        }
    }

    public IEnumerator BigPunchBackMoveCoroutine()
    {
        while (fDistanceFromPlayer < 80)
        {
            fDistanceFromPlayer += 20 * Time.deltaTime;
            yield return null;
        }
        StartCoroutine(boss_Camera.ShakeCoroutine(2f));
        anim.SetTrigger("tBigPunchShoot");

        // Invoke looks up FrontMove by name after 2 seconds, so renaming that method breaks this
        // call.
        Invoke("FrontMove", 2f);
    }

    public IEnumerator ThreePunchMoveCoroutine()
    {
        if (boss_Skill.IsDeath)
        {
            yield break;
        }

        // Stepping in from 40 to 30 at 20 per second takes half a second before the three punches
        // and a 3 second shake.
        while (fDistanceFromPlayer > 30)
        {
            fDistanceFromPlayer -= 20 * Time.deltaTime;
            yield return null;
        }

        boss_Skill.ThreePunchAttack();
        StartCoroutine(boss_Camera.ShakeCoroutine(3f));

        yield return new WaitForSeconds(3);

        while (fDistanceFromPlayer < 40)
        {
            fDistanceFromPlayer += 20 * Time.deltaTime;
            yield return null;
        }
    }

    public IEnumerator LaserBackMoveCoroutine()
    {
        while (fDistanceFromPlayer < 80)
        {
            fDistanceFromPlayer += 20 * Time.deltaTime;
            yield return null;
        }
        boss_Skill.Boss_Head.SetActive(true);
        anim.SetTrigger("tShootLaser");

        // Head colour follows the tag LaserAttack put on the laser before it started this
        // coroutine.
        if (boss_Skill.Boss_Laser.tag.Equals("Yellow"))
            boss_Skill.Head_Anim.SetTrigger("tHeadYellow");
        else if (boss_Skill.Boss_Laser.tag.Equals("Blue"))
            boss_Skill.Head_Anim.SetTrigger("tHeadBlue");
        else if (boss_Skill.Boss_Laser.tag.Equals("Red"))
            boss_Skill.Head_Anim.SetTrigger("tHeadRed");

        Invoke("FrontMove", 3f);
    }

    public IEnumerator ThrowBackMoveCoroutine()
    {
        while (fDistanceFromPlayer < 80)
        {
            fDistanceFromPlayer += 20 * Time.deltaTime;
            yield return null;
        }

        StartCoroutine(boss_Skill.ThrowBlackCoroutine());
        Invoke("FrontMove", 2f);
    }


    public void FrontMove()
    {
        StartCoroutine(FrontMoveCoroutine());
    }

    public IEnumerator FrontMoveCoroutine()
    {

        // Head and big punch are hidden before the death check, so they are cleared even after the
        // boss has died.
        boss_Skill.Boss_Head.SetActive(false);
        boss_Skill.BigPunch.SetActive(false);

        if (boss_Skill.IsDeath)
        {
            yield break;
        }

        anim.SetTrigger("tWalk");

        // From 80 back to 40 at 20 per second takes 2 seconds.
        while (fDistanceFromPlayer > 40)
        {
            fDistanceFromPlayer -= 20 * Time.deltaTime;
            yield return null;
        }
    }


    public IEnumerator EarthCrushCoroutine(Boss_Crystal.Color color)
    {
        // bIsSky stops Update from overwriting the height while the boss drops from 77.765.
        bIsSky = true;
        fDistanceFromPlayer = 40;
        t.localPosition = new Vector3(t_camera.localPosition.x - fDistanceFromPlayer, 77.765f, 0);
        anim.SetTrigger("tEarthCrush");

        // The lerp factor 6×deltaTime closes a fraction of the gap each frame; the loop ends once
        // height falls to 30, and Update then snaps it to 17.765.
        while (t.localPosition.y > 30f)
        {
            Vector3 groundPos = new Vector3(t_camera.localPosition.x - fDistanceFromPlayer, 17.765f, 0);
            t.localPosition = Vector3.Lerp(t.position, groundPos, 6 * Time.deltaTime);
            yield return null;
        }

        // Landing retags the boss Black, then starts the smash effect, a shake and the crystal
        // burst.
        gameObject.tag = "Black";
        bIsSky = false;
        boss_Eff.SpawnSmashEff();
        StartCoroutine(boss_Camera.ShakeCoroutine(2f));
        StartCoroutine(boss_Skill.EarthCrush(color));
    }

    private void OnTriggerEnter2D(Collider2D _col)
    {
        if(boss_Skill.IsDeath) return;

        if (_col.tag.Equals("Ground") || _col.tag.Equals("Red") || _col.tag.Equals("Blue") || _col.tag.Equals("Yellow"))
        {
            // Tiles are left alone while the boss is past -30 (during a punch) or while the head
            // shows without the laser effect.
            if (fDistanceFromPlayer < -30 || (boss_Skill.Boss_Head.activeInHierarchy && !boss_Eff.Eff_Laser.activeInHierarchy))
                return;

            // The Rigidbody2D check means each tile is handled once; later contacts find the body
            // and skip it.
            if (_col.gameObject.GetComponent<Rigidbody2D>() == null)
            {
                Rigidbody2D rb = _col.gameObject.AddComponent<Rigidbody2D>();
                rb.gravityScale = 0.3f;
                _col.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.3f);
                SpriteRenderer spr = _col.gameObject.GetComponent<SpriteRenderer>();
                // Only fully opaque tiles fade; at 0.5 alpha per second, alpha 1 reaches 0 in 2
                // seconds, matching the Destroy delay.
                if (spr.color.a >=1)
                    StartCoroutine(GroundFadeOut(spr));

                Destroy(_col.gameObject, 2f);
            }
        }

    }
    public IEnumerator GroundFadeOut(SpriteRenderer _spr)
    {
        // The null check ends the loop once the destroyed tile compares equal to null.
        while (_spr != null && _spr.color.a > 0)
        {
            _spr.color = new Color(_spr.color.r, _spr.color.g, _spr.color.b, _spr.color.a - (0.5f * Time.deltaTime));
            yield return null;
        }
    }
}
