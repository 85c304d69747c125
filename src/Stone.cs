using UnityEngine;

/// <summary>
/// Stone reacts only while the player is shielded: "Stone" breaks and restores after five seconds,
/// while "IceBlock" launches the player and fades out.
/// </summary>
public class Stone : MonoBehaviour {

	//캐쉬
	private PlayerState PlayerS;	//플레이어 상태
	private Rigidbody2D rid;
	private Animator Anim;
	public GameObject ColliderModel;
	private SpriteRenderer Spr;

	//날아갈 방향 x,y값 인스펙터 창에서 입력받음
	public float fUpPower;
	public float fForwardPower;

	//해당 오브젝트의 종류 String값
	public string Object_Index;

	//애니메이션 카운트
	private int Count;

	//현재 알파값 저장
	private float Alpha = 255;

	//힘 저장 변수
	private Vector2 vector;

	//얼음이 녹는 조건 스위치
	private bool bIceBlock;


	// Use this for initialization
	void Start () {
		Spr = GetComponent<SpriteRenderer>();
		
		//일단 캐쉬함
		vector = new Vector2(fForwardPower, fUpPower);
		//컴포넌트 받아옴
		if(this.name != "IceBlock"){
			// Only objects not named "IceBlock" get an Animator, so the "Stone" branch relies on
			// this object having another name.
			Anim = GetComponent<Animator>();
		}
	}
	
	//닿고 있을 때
	private void OnTriggerStay2D(Collider2D _col){
		//충돌물이 플레이어면
		if(_col.tag.Equals("Player")){
			//플레이어 스테이트 스크립트 받아옴
			if(PlayerS == null){
				PlayerS = GameManager.Call().GetPlayerState();
			}
			//보호막 상태가 On이면
			if(PlayerS.bProtect){
				//식별 인덱스에 따른 처리
				switch(Object_Index){
					case "Stone":
						//보호막 모양 끔, 사라지는 애니메이션 틀어줌
						ColliderModel.SetActive(false);
						// Stay runs every physics step, so this branch repeats while the shield
						// touches; PlaySE limits the sound to one play.
						Anim.SetBool("BreakOn",true);
						//사운드 재생
						PlaySE();
						//5초 뒤에 원래 오브젝트로 돌림
						Invoke ("OriginalState",5.0f);
						break;
					case "IceBlock":
						//플레이어 리기드바디 받아옴
						if(rid == null){
							rid = GameManager.Call().GetPlayerState_Rigid();
						}
						//이 방향으로 쏘아냄 Call
						rid.velocity = vector;					
						//보호막 모양 끔
						ColliderModel.SetActive(false);
						//얼음에 플레이어 직접 닿아서 활성화되는 조건
						bIceBlock = true;
						// While the shield stays in contact, the player's velocity is set again
						// every step, and the fade keeps running.
						break;
					default:
						break;
				}//검색 인덱스에 따른 process 끝
			}//보호막이 On 상태일 때 효력
		}//충돌한 게 플레이어일 때 효력
	}//닿고 있을 때 함수 끝

	// Update is called once per frame
	void Update () {
		//만약 얼음 녹는 조건이 활성화되었으면
		if(bIceBlock){
			//일정 알파값부터
			//점점 왼전히 사라짐
			if(Alpha >= 0){
				//Alpha - (200 * 경과 프레임)
				Alpha -= 200 * Time.deltaTime;
				//Alpha(알파값 = 색 조정 값 / 255)로 색 조절이 가능
				Spr.color = new Color(1,1,1, Alpha/255);
			}
			//다 사라지면
			else{
				//돌처럼 보호막 없는 타일로 바꿈
				bIceBlock = false;
				// Alpha drops 200 per second from 255, so the fade lasts about 1.3 seconds before
				// the block disappears.
				this.gameObject.SetActive(false);
				// Update no longer runs while inactive, so this scheduled OriginalState is what
				// brings the block back.
				Invoke("OriginalState",5.0f);
			}
		}//알파값 조작 process 끝
	}

	//사운드 재생
	private void PlaySE(){
		//보호막은 계속 충돌 가능하므로 이에 따른 사운드 중복 재생을 방지하고 자 함수로 처리
		Count++;
		// Count rises on every shielded step; only the first plays sound, and only the Stone reset
		// clears it.
		if(Count <= 1){
			GameManager.Call().TrunOnSE(7);
		}
	}

	// 원래 상태로 돌리는 함수
	private void OriginalState(){
		//식별 인덱스에 따른 처리
		switch(Object_Index){
			case "Stone":
				//보호막 모양 봄, 애니메이션 OFF
				ColliderModel.SetActive(true);
				Anim.SetBool("BreakOn",false);
				//사운드 카운트 초기화
				Count = 0;
				break;
			case "IceBlock":
				//기존의 값으로 다시 살림
				Alpha = 255;
				// Alpha is kept on a 0–255 scale but Color takes 0–1, hence the division.
				Spr.color = new Color(1,1,1, Alpha/255);
				this.gameObject.SetActive(true);
				// The shield model is restored together with the object, so the block can react to
				// a shield again.
				ColliderModel.SetActive(true);
				break;
		}//식별 인덱스에 따른 process 끝
	}//원래 상태로 돌리는 함수 끝
}
