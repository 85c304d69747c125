/*
 * Puts the assigned camera's field of view back to 60 whenever a Player-tagged collider enters
 * this trigger.
 */
using UnityEngine;

public class OriginalView : MonoBehaviour {

    public Camera CameraMan;

    private void OnTriggerEnter2D(Collider2D _col)
    {
        if (_col.tag == "Player")
        {
            CameraMan.fieldOfView = 60.0F;      // 플레이어가 들어오면 기본 시야로 되돌림
        }
    }
}
