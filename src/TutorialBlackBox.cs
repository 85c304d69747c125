/*
 * Drives a black tutorial box: it fades in, rides the belt leftward, drops with gravity once it
 * leaves the belt, and scores a combo when it falls out. Awake makes it invisible and caches its
 * components, Spawn sizes and tags it, and the trigger callbacks move it.
 */
using UnityEngine;

public class TutorialBlackBox : MonoBehaviour
{
   //SpriteRenderer
   SpriteRenderer sr;
   Transform t;
   Rigidbody rigid;

   public GameObject SpawnEffect;

   private void Awake()
   {
      sr=GetComponent<SpriteRenderer>();
      sr.color=new Color(1,1,1,0);

      t=GetComponent<Transform>();
      rigid=GetComponent<Rigidbody>();
   }

   private void Update()
   {
      // Falling below local y -1.25 counts as a cleared box: it adds one combo to
      // TutorialComboManager and destroys the box.
      if(t.localPosition.y<-1.25f)
      {
         TutorialComboManager.instance.AddCombo();
         Destroy(gameObject,0.0f);
      }

      SetColor();
   }

   void SetColor()
   {
      // Alpha rises 2.5 per second, so fully visible after about 0.4 s.
      if(sr.color.a<1.0f)
      {
         sr.color+=new Color(0.0f,0.0f,0.0f,2.5f*Time.deltaTime);
      }
   }

   public void Spawn(float fScaleX=1.0f,float fScaleY=1.0f)
   {
      GameObject temp=
      Instantiate(SpawnEffect,new Vector3(-0.02f,0.27f,0.0f),Quaternion.identity);
      Destroy(temp,0.9f);
      //Scaling
      t.localScale=new Vector3(0.5f*fScaleX,0.5f*fScaleY,1);
      // Any non-default height uses y -0.14; a height factor of exactly 2 then overrides that with
      // y -0.01.
      if(fScaleY!=1.0f)
      {
         t.localPosition=new Vector3(1.7f,-0.14f,0);
      }
      if(fScaleY==2.0f)
      {
         t.localPosition=new Vector3(1.7f,-0.01f,0);
      }
      //Tag
      gameObject.tag="Black";
   }

   private void OnTriggerStay(Collider _col)
   {
      if(_col.tag.Equals("Belt"))
      {
         // Moves left 1 unit per second for as long as it overlaps the belt.
         t.localPosition-=new Vector3(1.0f*Time.deltaTime,0,0);
      }
   }

   private void OnTriggerExit(Collider _col)
   {
      if(_col.tag.Equals("Belt"))
      {
         rigid.useGravity=true;
      }
   }
}
