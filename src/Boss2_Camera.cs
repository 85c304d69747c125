/*
 * Makes the boss-stage camera follow the player once the CameraMove component reports its basic
 * position, and offers a shake that jitters the camera for a set time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss2_Camera : MonoBehaviour
{
    CameraMove cameraMove;
    Transform t;
    Transform t_player;
    Boss_Skill boss_skill;
    public GameObject NextStageButton;

    void Awake ()
    {
        cameraMove = GetComponent<CameraMove> ();
        t = GetComponent<Transform> ();
        boss_skill = FindObjectOfType<Boss_Skill> ();
    }
        
    // Update is called once per frame
    void Update ()
    {
        if (cameraMove != null && cameraMove.BasicPosition) {
            if (t_player == null) {
                t_player = GameManager.Call ().GetPlayerTrans ();
            }
            // Destroy takes effect at frame end, so the follow branch below starts on a later
            // frame; the player transform is fetched once and kept.
            Destroy (cameraMove);
        }

        if (cameraMove == null) {

            Vector3 pos = new Vector3 (t_player.position.x + 25, 21, t.position.z);

            t.position = Vector3.Lerp (t.position, pos, 10 * Time.deltaTime);
        }
    }

    public IEnumerator ShakeCoroutine (float fTime)
    {
        float tickCnt = 0;
        while (tickCnt < fTime) {
            // Each frame adds up to ±3 units on x and y, while the follow lerp in Update keeps
            // pulling it back.
            t.localPosition = new Vector3 (t.position.x + Random.Range (-3f, 3f), t.position.y + Random.Range (-3f, 3f), t.position.z);
            tickCnt += Time.deltaTime;
            yield return null;
        }
    }


}
