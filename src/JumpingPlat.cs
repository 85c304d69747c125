using UnityEngine;

/// <summary>
/// Passes its jump values to PlayerMove on every player touch, with no colour or shield check.
/// </summary>
public class JumpingPlat : MonoBehaviour {

	//x, y로 받아올 힘
	public float fUpPower;
	public float fForwardPower;

	//캐쉬
	private PlayerMove PlayerM;

	//닿으면
	private void OnTriggerEnter2D(Collider2D _col){
		//오브젝트 tag가 플레이어에 닿았으며
		if(_col.tag.Equals("Player")){
			//플레이어 무브 스크립트 받아옴
			if(PlayerM == null){
				PlayerM = GameManager.Call().GetPlayerMove();
			}
			//플레이어 무브 스크립트의 힘 입력 함수 실행
			PlayerM.SetPlayerJumpInfo(fForwardPower, fUpPower);
		}
	}
}
