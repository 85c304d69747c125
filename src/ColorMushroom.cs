using UnityEngine;

public class ColorMushroom : MonoBehaviour {

	//캐쉬
	private PlayerState PlayerS;

	//플레이어 닿으면
	private void OnTriggerEnter2D(Collider2D _col){
		// Smoke spawns only when the player's switch for this mushroom's colour tag is off and no
		// shield is up.
		if(_col.tag.Equals("Player")){
			//플레이어 스테이트 스크립트 받아옴
			if(PlayerS == null){
				PlayerS = GameManager.Call().GetPlayerState();
			}
			//이 오브젝트가 태그가 Red고
			if(this.gameObject.tag.Equals("Red")){
				//플레이어의 Red버튼 상태가 off며
				if(!PlayerS.bRedSwitch){
					//플레이어가 보호막 상태가 아니면
					if(!PlayerS.bProtect){
						// Prefab index 0 is red, 1 blue, 2 yellow; the smoke is parented here, but
						// its own script follows the player.
						Instantiate(PrefabManager.Call().ColorMushroomSmokePrefap[0], this.transform);
					}
				}
			}
			if(this.gameObject.tag.Equals("Blue")){
				if(!PlayerS.bBlueSwitch){
					if(!PlayerS.bProtect){
						Instantiate(PrefabManager.Call().ColorMushroomSmokePrefap[1], this.transform);
					}
				}
			}
			if(this.gameObject.tag.Equals("Yellow")){
				if(!PlayerS.bYellowSwitch){
					if(!PlayerS.bProtect){
						Instantiate(PrefabManager.Call().ColorMushroomSmokePrefap[2], this.transform);
					}
				}
			}
		}
	}
}
