/*
 * Ends a stage, either when a Player-tagged collider enters this trigger or when Boss2_Skill calls
 * OnPlayerTrigger on boss death. It reports game over to ScoreManager, moves the EndFilter object
 * onto the player and sets its EndBlackOn trigger. It passes the player's current position to
 * PlayerMove as PlayerStopPoint and puts the player's four model sprites on the Default sorting
 * layer.
 */
using UnityEngine;

public class EndPoint : MonoBehaviour {


    PlayerMove PlayerM;
    SpriteRenderer Player_OriginModel;
    SpriteRenderer Player_MagentaModel;
    SpriteRenderer Player_CyanModel;
    SpriteRenderer Player_YellowModel;

    Animator EndFilterAnim;

    void Start()
    {
        // A scene object named EndFilter with an Animator must exist at Start.
        EndFilterAnim = GameObject.Find("EndFilter").GetComponent<Animator>();
    }

    public void OnPlayerTrigger(GameObject _Player)
    {
        ScoreManager.Call().GameOver();
        EndFilterAnim.gameObject.transform.position = _Player.transform.position;
        EndFilterAnim.SetTrigger("EndBlackOn");

        // Fetched once from GameManager and reused afterward.
        if (PlayerM == null)
        {
            PlayerM = GameManager.Call().GetPlayerMove();
        }

        PlayerM.PlayerStopPoint = new Vector2(_Player.transform.position.x, _Player.transform.position.y);
        Initialization_ForPlayerLayer(_Player);
    }


    private void OnTriggerEnter2D(Collider2D _col)
    {
        if (_col.tag.Equals("Player"))
        {
            OnPlayerTrigger(_col.gameObject);
        }
    }

    void Initialization_ForPlayerLayer(GameObject _Player)
    {
        // The player must have these four child objects, each with a SpriteRenderer, or Find
        // returns null and this throws.
        Player_OriginModel = _Player.transform.Find("Model(Origin)").GetComponent<SpriteRenderer>();
        Player_MagentaModel = _Player.transform.Find("Model(Magenta)").GetComponent<SpriteRenderer>();
        Player_CyanModel = _Player.transform.Find("Model(Cyan)").GetComponent<SpriteRenderer>();
        Player_YellowModel = _Player.transform.Find("Model(Yellow)").GetComponent<SpriteRenderer>();

        Player_OriginModel.sortingLayerName = "Default";
        Player_MagentaModel.sortingLayerName = "Default";
        Player_CyanModel.sortingLayerName = "Default";
        Player_YellowModel.sortingLayerName = "Default";
    }
}
