/*
 * Drives the title and logo screens. On start it finds the scene changer and login manager, and
 * can clear the stored first-run flags. On a key press or click it picks the next scene and its
 * music, then asks the login manager to sign in. The login manager's shared switch stops repeated
 * presses from starting another sign-in.
 */
using UnityEngine;

public class StartSceneManager : MonoBehaviour
{
    private SceneChanger SceneChanger;
    public string NextScene;
    public bool Reset;

    private GoogleManager Google_Manager;
    public Animator anim;


    // Start is called before the first frame update
    private void Start()
    {
        SceneChanger = GameObject.Find("SceneChanger").GetComponent<SceneChanger>();
        Google_Manager = GameObject.Find("Login_Manager").GetComponent<GoogleManager>();

        if (gameObject.name.Equals("Title_Main"))
        {
            anim.SetBool("isTitle", true);
        }
        // Reset writes zero to each stored first-run and stage-progress flag.
        if (Reset)
        {
            PlayerPrefs.SetInt("FirstPlay", 0);
            PlayerPrefs.SetInt("FirstTutorial", 0);
            PlayerPrefs.SetInt("FirstSetting", 0);
            PlayerPrefs.SetInt("FirstUpgrade", 0);
            PlayerPrefs.SetInt("StageInfoProgress", 0);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (gameObject.name == "Team_Logo")
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
        {
            if (!Google_Manager.bLoginSwitch)
            {
                Google_Manager.bLoginSwitch = true;

                // The tutorial is chosen only from the title object while the saved data shows it
                // unseen, and its stored flag is set right away.
                if (gameObject.name == "Title_Main" && GameInfo.savedata.FirstTutorial == 0)
                {
                    NextScene = "Tutorial";
                    PlayerPrefs.SetInt("FirstTutorial", 1);
                    BGMManager.Call().PlayBGM(1);
                    IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("TutorialComplete");
                }
                else
                {
                    NextScene = "MainMenu";
                    BGMManager.Call().PlayBGM(2);
                }

                // NextScene is assigned above before this component is handed to the login
                // manager.
                Google_Manager.LoginGPGS(this);
            }
        }
    }

    public void Close()
    {
        SceneChanger.OpenCloseSwitch("Close");
    }

    private void ToNextScene()
    {
        SceneChanger.LoadScene(NextScene);
    }
}
