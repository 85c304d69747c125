using UnityEngine;

public class Ventilator : MonoBehaviour {

	//x, y로 받아올 힘
	public float fUpPower;
	public float fForwardPower;

	//닿았다면
	private void OnTriggerEnter2D(Collider2D _col){
		//충돌한 오브젝트의 Rigidbody2D 컴포넌트를 받아옴
		Rigidbody2D rid = _col.GetComponent<Rigidbody2D>();
		//스피드를 (플레이어 x방향 스피드, y로는 (입력 받은 fUpPower파워로)) 설정해놓음
		rid.velocity = new Vector2(rid.velocity.x, fUpPower);
		// Ends at (fForwardPower, fUpPower) for any collider with a Rigidbody2D, whatever its tag.
		rid.velocity = new Vector2(fForwardPower, rid.velocity.y);
	}
}
