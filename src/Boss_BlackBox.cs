using UnityEngine;

// Black box the Golem throws: set off from the boss towards the player, gone after it has passed
public class Boss_BlackBox : MonoBehaviour {

	SpriteRenderer sr;
	Transform t;
	Transform t_player;

	public float fSpeed = 60f;

	void Awake () {
		sr = GetComponent<SpriteRenderer> ();
		// fades in like TutorialBlackBox
		sr.color = new Color (1, 1, 1, 0);
		t = GetComponent<Transform> ();
	}

	void Update () {
		if (sr.color.a < 1.0f) {
			sr.color += new Color (0.0f, 0.0f, 0.0f, 2.5f * Time.deltaTime);
		}

		t.localPosition += new Vector3 (fSpeed * Time.deltaTime, 0, 0);

		// passed the player
		if (t.localPosition.x > t_player.position.x + 30f) {
			Destroy (gameObject);
		}
	}

	public void Spawn (Vector3 bossPos, float scale) {
		t_player = GameManager.Call ().GetPlayerTrans ();
		t.localPosition = bossPos;
		t.localScale = new Vector3 (scale, scale, 1);
		gameObject.tag = "Black";
	}
}
