/*
 * When a "Touch" collider enters and no upgrade is active, sets bIsUpgrade, switches to scene
 * state 20, hides the banner and shows backToRobby.
 */
using UnityEngine;

public class UpgradeMachine : MonoBehaviour {

    [HideInInspector]
    public bool bIsUpgrade;

    public GameObject backToRobby;

    private void OnTriggerEnter(Collider _col)
    {
        if (_col.tag.Equals("Touch") && !bIsUpgrade)
        {
            bIsUpgrade = true;
            MenuManager.Call().SetSceneState(20);

            AdMobManager.GetInstance().HideBanner();

            backToRobby.SetActive(true);
        }
    }
}
