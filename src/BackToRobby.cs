/*
 * When a collider tagged "Touch" enters, clears the upgrade machine's flag, sets scene state -1,
 * shows the banner ad and deactivates this object.
 */
using UnityEngine;

public class BackToRobby : MonoBehaviour {

    private UpgradeMachine upgradeMachine;

    private void Awake()
    {
        upgradeMachine = FindObjectOfType<UpgradeMachine>();
    }

    private void OnTriggerEnter(Collider _col)
    {
        if (_col.tag.Equals("Touch"))
        {
            upgradeMachine.bIsUpgrade = false;

            MenuManager.Call().SetSceneState(-1);
            AdMobManager.GetInstance().ShowBanner();

            gameObject.SetActive(false);
        }
    }
}
