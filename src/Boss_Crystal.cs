using UnityEngine;

// Crystal of the Golem's ground attack: stands at its place in its colour, gone after the player has passed it
public class Boss_Crystal : MonoBehaviour {

	public enum Color
	{
		Yellow,
		Blue,
		Red
	}

	public Sprite[] Spr_Crystal;	// Yellow, Blue, Red

	Transform t_player;

	void Update () {
		// passed by the player
		if (t_player.position.x > transform.localPosition.x + 30f) {
			Destroy (gameObject);
		}
	}

	public void Spawn (Color color, float scale, Vector3 pos) {
		gameObject.tag = color.ToString ();	// Yellow, Blue, Red : PlayerState reacts to the tag
		GetComponent<SpriteRenderer> ().sprite = Spr_Crystal [(int)color];
		transform.localScale = new Vector3 (scale, scale, 1);
		transform.localPosition = pos;
		t_player = GameManager.Call ().GetPlayerTrans ();
	}
}
