using UnityEngine;

public class YellowDoor : MonoBehaviour {

	//캐쉬
	private PlayerState PlayerS;	
	private Rigidbody2D rid;

	//굴뚝 힘
	public float fUpPower;
	public float fForwardPower;

	private Vector2 vec;
	
	// Use this for initialization
	void Start () {
		//Vector2 = new Vector2(X(좌우), Y(상하)) 값은 Inspector창에서 입력 받아옴
		vec = new Vector2(fForwardPower, fUpPower);
	}
	
	//닿고 있을 때
	private void OnTriggerStay2D(Collider2D _col){
		//닿은 물체가 플레이어면
		if(_col.tag.Equals("Player")){
			//플레이어 스테이트 스크립트 받아옴
			if(PlayerS == null){
				PlayerS = GameManager.Call().GetPlayerState();
			}
			//옐로우 스위치가 off 상태면
			if(!PlayerS.bYellowSwitch){
				//플레이어 리기드바디 컴포넌트 받아옴
				if(rid == null){
					rid = GameManager.Call().GetPlayerState_Rigid();
				}
				//이 방향으로 쏘아냄 Call
				rid.velocity = vec;
			}
		}
	}//닿고 있을 때 함수 끝
}
