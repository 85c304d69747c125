using UnityEngine;

/// <summary>
/// The wall stands while the player is yellow and lies down otherwise, re-checked every physics
/// step the player overlaps.
/// </summary>
public class YellowFountain : MonoBehaviour {


	//캐쉬
	private PlayerState PlayerS;	
	private Rigidbody2D rid;
	//Collider
	public GameObject Collider;

	private Vector2 zero = Vector2.zero;
	
	//닿고 있을 때
	private void OnTriggerStay2D(Collider2D _col){
		//오브젝트 태그가 플레이어라면
		if(_col.tag.Equals("Player")){
			//플레이어 스테이트 스크립트 받아옴
			if(PlayerS == null){
				PlayerS = GameManager.Call().GetPlayerState();
			}
			//옐로우 컬러 버튼 상태가 On이면(옐로우 상태라면)
			if(PlayerS.bYellowSwitch){
				//벽이 세워진다
				Collider.SetActive(true);
			}
			//On이 아니라면
			else{
				//벽이 눕는다
				Collider.SetActive(false);
			}
		}
		//만약 멈추는 플랫폼이면
		if(_col.name.Equals("Foundtain(Destination)")){
			// Stops only on a collider named exactly "Foundtain(Destination)"; renaming that
			// object means the fountain never stops.
			if(rid == null){
				rid = this.GetComponent<Rigidbody2D>();
			}
			//속도를 0으로 입력
			rid.velocity = zero;
		}
	}//닿고 있을 때 함수 끝
}//Class 끝
