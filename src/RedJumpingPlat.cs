using UnityEngine;

public class RedJumpingPlat : MonoBehaviour {

	//캐쉬
	private PlayerState PlayerS;	
	private PlayerMove PlayerM;

	//x, y로 오브젝트에 가할 힘
	public float fUpPower;
	public float fForwardPower;

	/// <summary>
	/// Fires once per entry, so switching to red while already inside has no effect until the
	/// player re-enters.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D _col){
		if(_col.tag.Equals("Player")){
			//플레이어 스테이트 스크립트 받아옴
			if(PlayerS == null){
				PlayerS = GameManager.Call().GetPlayerState();
			}
			//플레이어 무브 스크립트 받아옴
			if(PlayerM == null){
				PlayerM = GameManager.Call().GetPlayerMove();
			}
			//플레이어 스위치가 레드거나, 보호막이 있으면
			//이 조건 안에 세팅된 속도는 보호막이 있으면 보호막 속도
			//보호막이 없으면 해당 상태의 속도가 된다
			if(PlayerS.bRedSwitch || PlayerS.bProtect){
				//플레이어 무브 스크립트의 힘 입력 함수 실행
				PlayerM.SetPlayerJumpInfo(fForwardPower, fUpPower);
			}
		}//아니면 원래 속도
	}
}
