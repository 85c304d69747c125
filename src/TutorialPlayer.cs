using System.Collections;
using UnityEngine;

/// <summary>
/// The tutorial's player. Its colour stance follows the keys, Space jumps, and the spawned objects
/// reach it on the belt: a matching colour counts, anything else is a miss that retries the step.
/// </summary>
public class TutorialPlayer : MonoBehaviour
{
   public enum PlayerColorStance
   {
      Yellow,
      Blue,
      Red,
      Rainbow,
      Idle
   }
   [HideInInspector]
   public PlayerColorStance playerColor;

   Transform t;
   float fGroundY;
   bool bIsJump;

   public float fJumpHeight=0.6f;
   public float fJumpTime=0.8f;

   private void Awake()
   {
      t=gameObject.GetComponent<Transform>();
      fGroundY=t.localPosition.y;
      playerColor=PlayerColorStance.Idle;
   }

   private void Update()
   {
      KeyInput();
   }

   // The keys PlayerState reads on a desktop: A red, S blue, D yellow, Q protect.
   void KeyInput()
   {
      if(Input.GetKey(KeyCode.A))
      {
         playerColor=PlayerColorStance.Red;
      }
      else if(Input.GetKey(KeyCode.S))
      {
         playerColor=PlayerColorStance.Blue;
      }
      else if(Input.GetKey(KeyCode.D))
      {
         playerColor=PlayerColorStance.Yellow;
      }
      else if(Input.GetKey(KeyCode.Q))
      {
         playerColor=PlayerColorStance.Rainbow;
      }
      else
      {
         playerColor=PlayerColorStance.Idle;
      }

      if(Input.GetKeyDown(KeyCode.Space))
      {
         Jump();
      }
   }

   void Jump()
   {
      if(bIsJump)
      {
         return;
      }
      TutorialComboManager.instance.PlaySE(2);
      StartCoroutine(JumpCoroutine());
   }

   // Up and down again in fJumpTime.
   IEnumerator JumpCoroutine()
   {
      bIsJump=true;
      float fTickCnt=0f;
      while(fTickCnt<fJumpTime)
      {
         fTickCnt+=Time.deltaTime;
         float fHeight=fJumpHeight*(1f-Mathf.Abs(2f*fTickCnt/fJumpTime-1f));
         t.localPosition=new Vector3(t.localPosition.x,fGroundY+fHeight,t.localPosition.z);
         yield return null;
      }
      t.localPosition=new Vector3(t.localPosition.x,fGroundY,t.localPosition.z);
      bIsJump=false;
   }

   private void OnTriggerEnter(Collider _col)
   {
      switch(_col.tag)
      {
         case "Yellow":
            CheckColor(PlayerColorStance.Yellow,_col.gameObject,0);
            break;
         case "Blue":
            CheckColor(PlayerColorStance.Blue,_col.gameObject,0);
            break;
         case "Red":
            CheckColor(PlayerColorStance.Red,_col.gameObject,0);
            break;
         case "YellowJumpingPlat":
            CheckColor(PlayerColorStance.Yellow,_col.gameObject,1);
            break;
         case "BlueJumpingPlat":
            CheckColor(PlayerColorStance.Blue,_col.gameObject,1);
            break;
         case "RedJumpingPlat":
            CheckColor(PlayerColorStance.Red,_col.gameObject,1);
            break;
         case "Black":
            Miss();
            break;
      }
   }

   // Rainbow (protect) counts for every colour, as the shield does in PlayerState.
   void CheckColor(PlayerColorStance color,GameObject obj,int _SE)
   {
      if(playerColor!=color&&playerColor!=PlayerColorStance.Rainbow)
      {
         Miss();
         return;
      }
      TutorialComboManager.instance.AddCombo();
      TutorialComboManager.instance.PlaySE(_SE);
      Destroy(obj);
      // A jumping plat throws the player up.
      if(_SE==1)
      {
         Jump();
      }
   }

   // One retry at a time: the step restarts 4 s later.
   void Miss()
   {
      if(TutorialManager.instance.bIsTutorialRetry)
      {
         return;
      }
      TutorialManager.instance.bIsTutorialRetry=true;
      TutorialManager.instance.StartCoroutine(TutorialManager.instance.ReTryTutorial());
   }
}
