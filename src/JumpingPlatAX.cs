using UnityEngine;

/// <summary>
/// Each player touch restarts the two-second reset that gives steering back.
/// </summary>
public class JumpingPlatAX : MonoBehaviour {

	//x, y로 받아올 힘
	public float fUpPower;
	public float fForwardPower;

	//캐쉬
	private PlayerMove PlayerM;

	//닿으면
	private void OnTriggerEnter2D(Collider2D _col){
		//충돌한 오브젝트의 Rigidbody2D 컴포넌트를 받아옴
		Rigidbody2D rid = _col.GetComponent<Rigidbody2D>();
		//스피드를 (플레이어 x방향 스피드, y로는 (입력 받은 fUpPower파워로)) 설정해놓음
		rid.velocity = new Vector2(rid.velocity.x, fUpPower);
		// Any entering Rigidbody2D ends at (fForwardPower, fUpPower), and this happens before the
		// player tag check.
		rid.velocity = new Vector2(fForwardPower, rid.velocity.y);
		//오브젝트 tag가 플레이어에 닿았으며
		if(_col.tag.Equals("Player")){
			//플레이어 무브 스크립트 받아옴
			if(PlayerM == null){
				PlayerM = GameManager.Call().GetPlayerMove();
			}
			//키 조작 왼쪽 오른쪽 불가능
			PlayerM.bKeyControllSwitch = true;
			//2초 뒤에 원래 상태로 돌림
			CancelInvoke();
			Invoke("OriginalState", 2f);
		}
	}

	//원래 상태로 돌림
	private void OriginalState(){
		//키 조작 왼쪽 오른쪽 가능
		PlayerM.bKeyControllSwitch = false;
	}
}
