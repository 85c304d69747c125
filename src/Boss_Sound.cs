/*
 * Plays boss roars, footsteps and skill clips through one AudioSource, and PlayOneShot lets them
 * overlap.
 */
using UnityEngine;

public class Boss_Sound : MonoBehaviour {

	public AudioSource AS;

	public AudioClip snd_Roar1;
	public AudioClip snd_Roar2;
	public AudioClip snd_Footstepset;
    
    public AudioClip[] SkillSound;
    
    public void PlaySoundFootstep () {
		AS.PlayOneShot (snd_Footstepset);
	}

	public void PlaySoundRoar1 () {
		AS.PlayOneShot (snd_Roar1);
	}

	public void PlaySoundRoar2 () {
		AS.PlayOneShot (snd_Roar2);
	}

    //스킬 소리
    public void PlayerSoundSkill (int _Num)
    {
        // _Num must be a valid index into SkillSound.
        AS.PlayOneShot(SkillSound[_Num]);
       
        
    }

}
