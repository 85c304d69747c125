/*
 * When a "Touch" collider enters while UpgradeView reports bIsClear, closes the scene transition
 * and loads StageSelect two seconds later.
 */
using UnityEngine;

public class GameGate : MonoBehaviour {

    private UpgradeView upgradeView;

    private void Awake()
    {
        upgradeView = FindObjectOfType<UpgradeView>();
    }

    private void OnTriggerEnter(Collider _col)
    {
        if (_col.tag == "Touch" && upgradeView.bIsClear)
        {
            SceneChanger.Call().OpenCloseSwitch("Close");
            // Invoke finds the method by its string name, so renaming StartStageSelect breaks the
            // delayed load.
            Invoke("StartStageSelect",2.0f);
        }
    }
    void StartStageSelect()
    {
        SceneChanger.Call().LoadScene("StageSelect");
    }
}
