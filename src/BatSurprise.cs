using UnityEngine;

public class BatSurprise : MonoBehaviour {

	public Transform BatRespawn;

	private void OnTriggerEnter2D(Collider2D _col){
		//플레이어와 닿으면
		if(_col.tag == "Player"){
			//박쥐 프리팹을 "BatRespawn" 위치에 놓고
			//몇초 뒤에 삭제
			GameObject BatPrefap = Instantiate(PrefabManager.Call().OnlyOnePrefapPack[0]);
			// The bat is instantiated first and then moved, so BatRespawn alone sets where it
			// appears.
			BatPrefap.transform.position = BatRespawn.position;
			//소리 재생
			GameManager.Call().TrunOnSE(6);
			// Every player touch spawns a new bat, and each one removes itself one second later.
			Destroy(BatPrefap, 1f);
		}
	}
}
