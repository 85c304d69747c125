using UnityEngine;

public class ColorMushroom_Smoke : MonoBehaviour {

	//캐쉬
	private GameObject Player;
	private PlayerState PlayerS;

	private float fTime;

	// Use this for initialization
	void Start () {
		Player = GameManager.Call().GetPlayer();
		PlayerS = GameManager.Call().GetPlayerState();
	}
	
	// Update is called once per frame
	void Update () {
		//한번 플레이어가 죽으면 연기 삭제
		if(PlayerS.bDead){
			Destroy(this.gameObject);
		}
		//플레이어에게서 '3'초 뒤에 이 연기 스스로 파괴
		fTime += Time.deltaTime;
		// The smoke lives at most three seconds, or less if the player dies first.
		if(fTime >= 3f){
			Destroy(this.gameObject);
		}
		// This still runs after Destroy, because Unity removes the object only at the end of the
		// frame.
		this.transform.position = Player.transform.position;
	}
}
