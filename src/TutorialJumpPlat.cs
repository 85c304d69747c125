/*
 * Drives one jump platform in the tutorial. It fades in from transparent, rides a conveyor to the
 * left while touching a "Belt" trigger, starts falling under gravity once it leaves the belt, and
 * destroys itself below a fixed height. The spawner calls Spawn after instantiating it to pick its
 * sprite and tag by color.
 */
using UnityEngine;

public class TutorialJumpPlat : MonoBehaviour
{
    #region Values
    SpriteRenderer sr;
    Transform t;
    Rigidbody rigid;

    public enum PlatColor
    {
        Yellow,
        Blue,
        Red,
        White,
    }
    public PlatColor platColor;

    public GameObject SpawnEffect;
    public Sprite[] spr;
    #endregion


    #region Standard

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        // Starts fully transparent; SetColor raises the alpha each frame until it reaches 1.
        sr.color = new Color(1f, 1f, 1f, 0f);
        t = GetComponent<Transform>();
        rigid = GetComponent<Rigidbody>();

        // White is the default until Spawn chooses a color.
        platColor = PlatColor.White;
    }
    private void Update()
    {
        // Destroys the platform once it has fallen below -1.25 in local height.
        if (this.t.localPosition.y < -1.25f)
        {
            Destroy(this.gameObject, 0f);
        }

        SetColor();
    }

    #endregion

    #region Custom Standard
    void SetColor()
    {
        if (sr.color.a < 1f)
        {
            // Adds 2.5 alpha per second, so a full fade-in takes about 0.4 s.
            sr.color += new Color(0f, 0f, 0f, 0.025f / 0.01f * Time.deltaTime);
        }
    }
    #endregion

    #region Custom Func
    public void Spawn(PlatColor color)
    {
        // The effect appears at a fixed world position, not at the platform, and is removed after
        // 0.9 s.
        GameObject spawnEffect = Instantiate(SpawnEffect, new Vector3 (-0.02f, 0.27f, 0f), Quaternion.identity);
        Destroy(spawnEffect, 0.9f);

        platColor = color;

        switch(platColor)
        {
            case PlatColor.Red:
                sr.sprite = spr[0];
                this.gameObject.tag = "RedJumpingPlat";
                break;
            case PlatColor.Yellow:
                sr.sprite = spr[1];
                this.gameObject.tag = "YellowJumpingPlat";
                break;
            case PlatColor.Blue:
                sr.sprite = spr[2];
                this.gameObject.tag = "BlueJumpingPlat";
                break;
            // White only changes the sprite and leaves the tag as it was.
            case PlatColor.White:
                sr.sprite = spr[3];
                break;
            default:
                break;
        }
    }
    #endregion

    #region Trigger
    private void OnTriggerStay(Collider _col)
    {
        if (_col.tag.Equals("Belt"))
        {
             // Moves left at one unit per second for as long as the belt overlaps it.
             t.localPosition -= new Vector3(1f * Time.deltaTime, 0f, 0f);
        }
    }

    private void OnTriggerExit(Collider _col)
    {
        if (_col.tag.Equals("Belt"))
        {
            // Turning gravity on when the platform leaves the belt lets it fall until the height
            // check in Update destroys it.
            rigid.useGravity = true;
        }
    }
    #endregion

}
