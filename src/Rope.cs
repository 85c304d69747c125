/*
 * Shoots a rope upward from above the player, hangs the player from it once it touches a
 * "RoofZone" trigger, and then flings the player off. Start caches the player's body, animator and
 * four colour model transforms, and Update runs GoRope, DoPush and RopeState in that order every
 * frame. Until it attaches, GoRope stretches the rope and removes it after one second. Once it
 * attaches, DoPush swings the player and tilts the models through two coroutines that share
 * fModelEuler. RopeState ends every rope after five seconds, and OnDestroy undoes the anchor and
 * animator changes.
 */
using UnityEngine;
public class Rope : MonoBehaviour
{
   /// <summary>
   /// Spawn position for the ceiling anchor that is created when the rope attaches.
   /// </summary>
   public Transform tArrivedPoint;

   /// <summary>
   /// Anchor instance created on attach; OnDestroy destroys it together with the rope.
   /// </summary>
   GameObject DestinationPoint;

   HingeJoint2D MyJoint;
   Rigidbody2D MyRid;
   GameObject Player;
   Transform tPlayer_Model_Ori;
   Transform tPlayer_Model_Maz;
   Transform tPlayer_Model_Cyan;
   Transform tPlayer_Model_Yel;
   Rigidbody2D PlayerRid;
   Animator PlayerAnim;

   /// <summary>
   /// Set once by OnTriggerEnter2D and never cleared; it decides whether GoRope or DoPush does its
   /// work.
   /// </summary>
   public bool bArriving;
   /// <summary>
   /// Chooses the release velocity in RopeState: true gives (30, 20), false gives (-5, 20).
   /// </summary>
   public bool bRopePositionSwitch;

   /// <summary>
   /// Shared tilt angle, kept between 0 and 50 degrees by the two rotation coroutines.
   /// </summary>
   float fModelEuler;
   float fRopeTimeThatWasNotArrived;
   float fRopeTimer;

   void Start()
   {
      MyJoint=this.GetComponent<HingeJoint2D>();
      MyRid=this.GetComponent<Rigidbody2D>();
      PlayerRid=GameObject.FindWithTag("Player").GetComponent<Rigidbody2D>();
      PlayerAnim=GameObject.FindWithTag("Player").GetComponent<Animator>();
      Player=PlayerRid.gameObject;

      tPlayer_Model_Ori=Player.transform.Find("Model(Origin)");
      tPlayer_Model_Maz=Player.transform.Find("Model(Magenta)");
      tPlayer_Model_Cyan=Player.transform.Find("Model(Cyan)");
      tPlayer_Model_Yel=Player.transform.Find("Model(Yellow)");
      fRopeTimer=0.0f;
   }

   void Update()
   {
      GoRope();
      DoPush();
      RopeState();
   }

   /// <summary>
   /// Runs from the first frame, attached or not, so the rope stays 2 units above the player's
   /// position and its lifetime counts from spawn.
   /// </summary>
   void RopeState()
   {
      transform.position=new Vector2(Player.transform.position.x,Player.transform.position.y+2.0f);
      fRopeTimer+=Time.deltaTime;
      // After 5 s the player is launched according to the last swing direction DoPush saw, and the
      // rope is removed.
      if(fRopeTimer>=5.0f)
      {
         if(bRopePositionSwitch)
         {
            PlayerRid.velocity=new Vector2(30.0f,20.0f);
         }
         else if(!bRopePositionSwitch)
         {
            PlayerRid.velocity=new Vector2(-5.0f,20.0f);
         }
         Destroy(this.gameObject);
      }
   }

   void GoRope()
   {
      if(bArriving==true)
      {
         return;
      }

      // The rope grows 500 units of Y scale per second, about 8.3 per frame at 60 fps.
      transform.localScale=new Vector2(transform.localScale.x,transform.localScale.y+(Time.deltaTime*500.0f));

      fRopeTimeThatWasNotArrived+=Time.deltaTime;

      // If no roof is reached within one second, the rope is removed.
      if(fRopeTimeThatWasNotArrived>=1.0f)
      {
         Destroy(this.gameObject);
      }
   }

   void DoPush()
   {
      if(bArriving==false)
      {
         return;
      }

      // Picks the push direction from the sign of the rotation quaternion's z component, not from
      // an angle in degrees.
      if(transform.rotation.z>=0.0f)
      {
         // Changes velocity by 300 * deltaTime each frame, about 5 units/s per frame at 60 fps.
         PlayerRid.velocity-=new Vector2(30.0f*(Time.deltaTime*10.0f),0.0f);
         StartCoroutine("SetModelRotationRight");
         StopCoroutine("SetModelRotationLeft");
      }
      else if(transform.rotation.z<0.0f)
      {
         PlayerRid.velocity+=new Vector2(30.0f*(Time.deltaTime*10.0f),0.0f);
         StartCoroutine("SetModelRotationLeft");
         StopCoroutine("SetModelRotationRight");
      }

      // Zero counts as rightward, because the first branch takes velocity.x == 0.
      if(PlayerRid.velocity.x>=0.0f)
      {
         bRopePositionSwitch=true;
      }
      else if(PlayerRid.velocity.x<=0.0f)
      {
         bRopePositionSwitch=false;
      }
   }

   /// <summary>
   /// Lowers the tilt by 1 degree every 0.01 s until it reaches 0, and keeps running until DoPush
   /// stops it by name.
   /// </summary>
   System.Collections.IEnumerator SetModelRotationLeft()
   {
      while(true)
      {
         fModelEuler-=1.0f;
         if(fModelEuler<=0.0f)
         {
            fModelEuler=0.0f;
         }
         SetModelRotation(fModelEuler);
         yield return new WaitForSeconds(0.01f);
      }
   }
   /// <summary>
   /// Raises the tilt by 1 degree every 0.01 s up to 50, so a full tilt takes about 0.5 s.
   /// </summary>
   System.Collections.IEnumerator SetModelRotationRight()
   {
      while(true)
      {
         fModelEuler+=1.0f;
         if(fModelEuler>=50.0f)
         {
            fModelEuler=50.0f;
         }
         SetModelRotation(fModelEuler);
         yield return new WaitForSeconds(0.01f);
      }
   }
   /// <summary>
   /// All four colour models get the same world Z rotation, so whichever one is visible matches.
   /// </summary>
   void SetModelRotation(float _Euler)
   {
      tPlayer_Model_Ori.rotation=Quaternion.Euler(new Vector3(0,0,_Euler));
      tPlayer_Model_Maz.rotation=Quaternion.Euler(new Vector3(0,0,_Euler));
      tPlayer_Model_Cyan.rotation=Quaternion.Euler(new Vector3(0,0,_Euler));
      tPlayer_Model_Yel.rotation=Quaternion.Euler(new Vector3(0,0,_Euler));
   }

   void OnTriggerEnter2D(Collider2D _col)
   {
      if(bArriving==true)
      {
         return;
      }
      // The body becomes dynamic and is pinned at both ends: the new anchor's hinge holds the
      // rope, and the rope's own hinge holds the player.
      if(_col.tag.Equals("RoofZone"))
      {
         bArriving=true;

         MyRid.isKinematic=false;

         DestinationPoint=Instantiate(PrefabManager.Call().RopeStuff[1],tArrivedPoint.position,Quaternion.Euler(new Vector3(0,0,0)));
         DestinationPoint.GetComponent<HingeJoint2D>().connectedBody=MyRid;

         MyJoint.enabled=true;
         MyJoint.connectedBody=PlayerRid;

         PlayerAnim.SetBool("RopeOn",true);
      }
   }
   /// <summary>
   /// Cleanup runs however the rope ends, whether it timed out, never attached or was destroyed
   /// elsewhere, and it puts the models back to 0 degrees.
   /// </summary>
   void OnDestroy()
   {
      Destroy(DestinationPoint);
      SetModelRotation(0.0f);

      PlayerAnim.SetBool("RopeOn",false);
      PlayerAnim.SetBool("LandingOn",true);
   }
}
