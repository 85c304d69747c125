using UnityEngine;

/// <summary>
/// A player touch spawns a random fountain moving up at 80 per second; it is destroyed after 4
/// seconds, and camera control is released after 6.
/// </summary>
public class MakeFountain : MonoBehaviour {

	//캐쉬
	public Transform Respown;	
	/// <summary>
	/// Each touch schedules its own release; a later touch does not push back an earlier one.
	/// </summary>
	private CameraMove CameraMan;


	// Use this for initialization
	void Start () {
		// Looked up once at Start, so a CameraMove must be in the scene before this runs.
		CameraMan = FindObjectOfType<CameraMove>();
	}
	
	//플레이어에게 닿으면
	private void OnTriggerEnter2D(Collider2D _col){
		//닿은 물체가 플레이어라면
		if(_col.tag.Equals("Player")){
			//프리팹 개수
			int Count = PrefabManager.Call().FountainPrefap.Length;
			//카메라를 제어하고
			CameraMan.bCameraControl = true;
			//돌릴 무작위 프리팹 인덱스 범위 결정
			int Index = Random.Range(0, Count);
			//해당 인덱스 프리팹 복제
			GameObject Fountain = Instantiate(PrefabManager.Call().FountainPrefap[Index]);
			//복제한 오브젝트의 위치를 Respown의 위치로 업데이트
			Fountain.transform.position = Respown.position;
			//효과음
			GameManager.Call().TrunOnSE(5);
			//복제한 오브젝트의 리기드바디 컴포넌트 받아옴
			Rigidbody2D RidThis = Fountain.GetComponent<Rigidbody2D>();
			//Up으로 힘을 가한다.
			RidThis.velocity = new Vector2(0,80);
			//복제한 오브젝트는 4초 뒤에 스스로 파괴한다
			Destroy(Fountain,4f);
			//6초 뒤에 원래 상태로 돌린다
			Invoke("OriginalState", 6f);
		}
	}

	//원래 상태로 돌림
	private void OriginalState(){
		//카메라 제어 OFF
		CameraMan.bCameraControl = false;
	}
}
