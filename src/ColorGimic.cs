/*
 * When a Player-tagged collider leaves this trigger, the sprite turns white at alpha 100/255,
 * about 39 percent, and nothing here restores it.
 */
using UnityEngine;

public class ColorGimic : MonoBehaviour {

    SpriteRenderer render;

    private void Start()
    {
        render = GetComponent<SpriteRenderer>();
    }

    private void OnTriggerExit2D(Collider2D _col)
    {
        if(_col.tag.Equals("Player"))
        {
            render.color = new Color(1.0F, 1.0F, 1.0F, 100.0F / 255.0F);
        }
    }
}
