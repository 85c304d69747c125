/*
 * Fires boss attack patterns when the player enters this trigger zone; inspector flags choose
 * which, and every flag that is set fires on the same entry.
 */
using UnityEngine;

public class Boss_Skill_Trigger : MonoBehaviour {

	Boss_Skill BK;

	public bool GroundAttack;
	public bool Punch;
	public bool BigPunchAttack;
	public bool LaserAttack;
	public bool ThreePunchAttack;
	public bool ThrowBlack;

	// Use this for initialization
	void Start () {
		BK = FindObjectOfType<Boss_Skill>();
	}

	void OnTriggerEnter2D (Collider2D _col) {
		if (_col.tag == "Player") {
			if (GroundAttack) {
				BK.GroundAttack ();
			}
			if (Punch) {
				BK.Punch ();
			}
			if (BigPunchAttack) {
				BK.BigPunchAttack ();
			}
			if (LaserAttack) {
				BK.LaserAttack ();
			}
			if (ThreePunchAttack) {
				// Started through BK, so Boss_Skill owns the coroutine and its death handling
				// stops it.
				BK.StartCoroutine (BK.boss_Move.ThreePunchMoveCoroutine ());
			}
			if (ThrowBlack) {
				BK.ThrowBlack ();
			}
		}
	}
}
