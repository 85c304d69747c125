using UnityEngine;

public class BlueDoor : MonoBehaviour {

	//캐쉬
	private PlayerState PlayerS;
	private Rigidbody2D rid;

	//물 빔 힘
	public float fUpPower;
	public float fForwardPower;

	private Vector2 vec;

	// Use this for initialization
	void Start () {
		// Built once at Start; changing the powers during play has no effect.
		vec = new Vector2(fForwardPower, fUpPower);
	}
	
	/// <summary>
	/// Runs every physics step while overlapping, so the player's velocity is overwritten each step
	/// until the blue switch turns on.
	/// </summary>
	private void OnTriggerStay2D(Collider2D _col){
		//플레이어가 있으면
		if(_col.tag.Equals("Player")){
			//플레이어 스테이트 스크립트 받아옴
			if(PlayerS == null){
				PlayerS = GameManager.Call().GetPlayerState();
			}
			//블루 스위치가 off 상태면
			if(!PlayerS.bBlueSwitch){
				//플레이어 리기드바디 컴포넌트 받아옴
				if(rid == null){
					rid = GameManager.Call().GetPlayerState_Rigid();
				}
				//이 방향으로 쏘아냄 Call
				rid.velocity = vec;
			}
		}
	}
}
