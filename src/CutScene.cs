/*
 * Ends a cut scene by asking BGMManager to play track 2, then loads MainMenu when this object is
 * named credit_alpha and StageSelect otherwise.
 */
using UnityEngine;

public class CutScene : MonoBehaviour {

    BGMManager BGM_Manager;

    public void ToNextScene()
    {
        BGMManager.Call().PlayBGM(2);
        if (gameObject.name == "credit_alpha")
        {
            Application.LoadLevel("MainMenu");
        }
        else
        {
            Application.LoadLevel("StageSelect");
        }
    }
}
