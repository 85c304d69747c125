/*
 * Drives the tutorial's on-screen controls. Each frame it lights the colour button that matches
 * the player's current stance and lights all four when the player is idle. It also runs the pause
 * panel: pause, quit to the main menu, or resume. buttonPressed needs at least five entries: four
 * colour buttons, then the pause panel at index 4.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour
{
   public GameObject[] buttonPressed;

   TutorialPlayer tutoPlayer;

   private bool bPauseSwitch;

   void Start()
   {
      tutoPlayer=GameObject.FindObjectOfType<TutorialPlayer>();
      SceneChanger.Call().OpenCloseSwitch("Open");
   }

   void Update()
   {
      // Clears all four first, so only the matching button stays lit after the switch.
      SetActiveAll(false);
      switch(tutoPlayer.playerColor)
      {
         case TutorialPlayer.PlayerColorStance.Yellow:
            buttonPressed[0].SetActive(true);
            break;
         case TutorialPlayer.PlayerColorStance.Blue:
            buttonPressed[1].SetActive(true);
            break;
         case TutorialPlayer.PlayerColorStance.Red:
            buttonPressed[2].SetActive(true);
            break;
         case TutorialPlayer.PlayerColorStance.Rainbow:
            buttonPressed[3].SetActive(true);
            break;
         case TutorialPlayer.PlayerColorStance.Idle:
            SetActiveAll();
            break;
      }
   }

   public void ClickPauseUiButton(int _Index)
   {
      switch(_Index)
      {
         case 0:
            Time.timeScale=0;
            buttonPressed[4].SetActive(true);

            break;
         case 1:
            if(!bPauseSwitch)
            {
               // Time scale is set back to 1 before Invoke, since Invoke's 2 s delay runs on
               // scaled time and would never finish while paused.
               Time.timeScale=1;
               // Blocks repeated quit clicks from queueing more scene loads during the 2 s close
               // transition.
               bPauseSwitch=true;
               SceneChanger.Call().OpenCloseSwitch("Close");
               Invoke("GoToMain",2.0f);
            }
            break;
         case 2:
            Time.timeScale=1;
            buttonPressed[4].SetActive(false);
            break;
      }
   }
   void GoToMain()
   {
      BGMManager.Call().PlayBGM(2);
      SceneChanger.Call().LoadScene("MainMenu");
   }

   void SetActiveAll(bool bActive=true)
   {
      for(int i=0;i<4;i++)
      {
         buttonPressed[i].SetActive(bActive);
      }
   }
}
