/*
 * A trigger zone that, when a Player-tagged collider enters, starts every boss attack whose flag
 * is set in the inspector. It calls Boss2_Skill directly for the tail and rainbow attacks and sets
 * Animator triggers for the rest.
 */
using UnityEngine;

public class Boss2_Skill_Trigger : MonoBehaviour {

    Boss2_Skill BK;
    Animator BK_Anim;

    public bool TailBeam;
    public bool TailStab;
    public bool Debuff;
    public bool RainbowBeam;
    public bool Attack;
    public bool BallAttack;

    void Start()
    {
        // A Boss2_Skill must be in the scene at Start. Each entry fires again, so re-entering
        // repeats the attacks.
        BK = FindObjectOfType<Boss2_Skill>();
        BK_Anim = BK.GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D _col)
    {
        if (_col.tag == "Player")
        {
            if (TailBeam == true)
                BK.TailBeamAnimation();
            if (TailStab == true)
                BK.TailStab();
            if (Debuff == true)
                BK_Anim.SetTrigger("tDebuff");
            if (RainbowBeam == true)
                BK.RainbowBeamAnimation();
            if (Attack == true)
                BK_Anim.SetTrigger("tAttack");
            if (BallAttack == true)
                BK_Anim.SetTrigger("tBallAttack");
        }
    }
}
