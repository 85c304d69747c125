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
        if (PlayerS.iLife < 2)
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
