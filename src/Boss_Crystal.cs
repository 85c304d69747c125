using UnityEngine;

// Crystal of the Golem's ground attack: stands at its place in its colour, then goes away
public class Boss_Crystal : MonoBehaviour {

	public enum Color
	{
		Yellow,
		Blue,
		Red
	}

	public Sprite[] Spr_Crystal;	// Yellow, Blue, Red

	public void Spawn (Color color, float scale, Vector3 pos) {
		gameObject.tag = color.ToString ();	// Yellow, Blue, Red : PlayerState reacts to the tag
		GetComponent<SpriteRenderer> ().sprite = Spr_Crystal [(int)color];
		transform.localScale = new Vector3 (scale, scale, 1);
		transform.localPosition = pos;
		Destroy (gameObject, 1.5f);
	}
}
