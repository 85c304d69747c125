/*
 * Drives a coloured tutorial block through its life: it fades in, then tints toward its colour,
 * rides the belt, and drops off it under gravity. Awake starts it invisible and White, so it gets
 * no tint, until Spawn assigns a colour and the matching tag. Update destroys it once it falls
 * below local y -1.25, and unlike the black box it adds no combo.
 */
using UnityEngine;

public class TutorialBlock : MonoBehaviour
{
   public enum BlockColor
   {
      Yellow,
      Blue,
      Red,
      White
   }
   //SpriteRenderer
   SpriteRenderer sr;
   Transform t;
   /// <summary>
   /// Value of the one reduced RGB channel; it starts at 1 and is lowered to about 100/255 once the
   /// block is opaque.
   /// </summary>
   float colorDensity;
   public BlockColor blockColor;

   public GameObject SpawnEffect;

   private void Awake()
   {
      sr=gameObject.GetComponent<SpriteRenderer>();
      sr.color=new Color(1,1,1,0);
      t=gameObject.GetComponent<Transform>();
      colorDensity=1.0f;

      blockColor=BlockColor.White;
   }

   private void Update()
   {
      if(t.localPosition.y<-1.25f)
      {
         Destroy(gameObject,0.0f);
      }

      SetColor();
   }

   void SetColor()
   {
      if(sr.color.a<1.0f)
      {
         sr.color+=new Color(0.0f,0.0f,0.0f,2.5f*Time.deltaTime);
      }
      else
      {
         // The check happens before subtracting, so the last frame can take the value slightly
         // below 0.392. Dropping from 1 at 2 per second takes about 0.3 s.
         if(colorDensity>=100.0f/255.0f)
         {
            colorDensity-=2.0f*Time.deltaTime;
            switch(blockColor)
            {
               // Each colour lowers one channel: Yellow lowers blue, Blue lowers red, and Red
               // lowers green.
               case BlockColor.Yellow:
                  sr.color=new Color(1,1,colorDensity,1);
                  break;
               case BlockColor.Blue:
                  sr.color=new Color(colorDensity,1,1,1);
                  break;
               case BlockColor.Red:
                  sr.color=new Color(1,colorDensity,1,1);
                  break;
               case BlockColor.White:
                  break;
            }
         }
      }
   }

   /// <summary>
   /// Plays a spawn effect at a fixed world point for 0.9 s. White keeps whatever tag the object
   /// already had.
   /// </summary>
   public void Spawn(BlockColor color)
   {
      GameObject temp=
      Instantiate(SpawnEffect,new Vector3(-0.02f,0.27f,0.0f),Quaternion.identity);
      Destroy(temp,0.9f);
      blockColor=color;
      switch(blockColor)
      {
         case BlockColor.Red:
            gameObject.tag="Red";
            break;
         case BlockColor.Yellow:
            gameObject.tag="Yellow";
            break;
         case BlockColor.Blue:
            gameObject.tag="Blue";
            break;
         case BlockColor.White:
            break;
      }
   }

   private void OnTriggerStay(Collider _col)
   {
      if(_col.tag=="Belt")
      {
         // Belt speed for blocks is 0.7 units per second, slower than the black box's 1.0.
         t.localPosition-=new Vector3(0.7f*Time.deltaTime,0,0);
      }
   }

   private void OnTriggerExit(Collider _col)
   {
      if(_col.tag=="Belt")
      {
         gameObject.GetComponent<Rigidbody>().useGravity=true;
      }
   }
}
