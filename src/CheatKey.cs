/*
 * Finds the PlayerState at start. HeartUp adds one life while the count is below iMaxLife and
 * refreshes the life UI through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheatKey : MonoBehaviour
{
    PlayerState PlayerS;

    void Start()
    {
        PlayerS = FindObjectOfType<PlayerState>();
    }

    void HeartUp()
    {
        if (PlayerS.iLife < PlayerS.iMaxLife)
        {
            PlayerS.iLife += 1;
            GameManager.Call().LifeUi();
        }
        else
        {
            return;
        }
    }
    
}
