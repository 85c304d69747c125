/*
 * Animates the tutorial camera over one second, either zooming in on the start of the tutorial or
 * zooming back out, based on TutorialManager.bIsTutorialStart. fTickCnt starts at 1, so nothing
 * moves until it is set below 1. Update then advances it until it passes 1.
 */
using UnityEngine;

public class TutorialCamera : MonoBehaviour
{
   Transform t;
   Camera c;

   [HideInInspector] public float fTickCnt;

   TutorialManager tutorialManager;
   public SpriteRenderer sr_Glass;
   public SpriteRenderer sr_Doctor;
   private void Awake()//start가 아님
   {
      t=gameObject.GetComponent<Transform>();
      c=gameObject.GetComponent<Camera>();
      tutorialManager=GameObject.FindObjectOfType<TutorialManager>();

      fTickCnt=1.0f;
   }

   private void Update()
   {
      fTickCnt+=Time.deltaTime;

      if(fTickCnt<=1.0f)
      {
         if(tutorialManager.bIsTutorialStart)
         {
            ZoomIn();
         }
         else
         {
            ZoomOut();
         }
      }
   }

   private void ZoomIn()
   {
      t.position=Vector3.Lerp(new Vector3(0, 0.25f,-10),new Vector3(0.5f,0.55f,-10),fTickCnt);
      // The orthographic size goes from 1.33 to 1.0; at fTickCnt 0.5 it is 1.165.
      c.orthographicSize=1.33f-0.33f*fTickCnt;
      if(sr_Glass.color.a>0.0f)
      {
         // The fade step is 0.5 * fTickCnt per frame, not per second, so the fade speeds up as the
         // zoom goes on.
         sr_Glass.color-=new Color(0.0f,0.0f,0.0f,0.5f*fTickCnt);
      }
      if(sr_Doctor.color.a>0.0f)
      {
         sr_Doctor.color-=new Color(0.0f,0.0f,0.0f,0.5f*fTickCnt);
      }
   }
   private void ZoomOut()
   {
      t.position=Vector3.Lerp(new Vector3(0.5f,0.55f,-10),new Vector3(0, 0.25f,-10),fTickCnt);
      // The reverse of ZoomIn: size goes from 1.0 back to 1.33, and the glass and doctor sprites
      // fade back in.
      c.orthographicSize=1.0f+0.33f*fTickCnt;
      if(sr_Glass.color.a<1.0f)
      {
         sr_Glass.color+=new Color(0.0f,0.0f,0.0f,0.5f*fTickCnt);
      }
      if(sr_Doctor.color.a<1.0f)
      {
         sr_Doctor.color+=new Color(0.0f,0.0f,0.0f,0.5f*fTickCnt);
      }
   }
}
