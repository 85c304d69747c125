/*
 * Launches a hazard from the Respown point each time the player enters this trigger. Every enabled
 * mode flag spawns one random prefab from its own PrefabManager array, sets its velocity to
 * (fForwardPower, fUpPower) and schedules its destruction. The flags are checked independently, so
 * several hazards can fire on one touch. Spear, color wall and fire modes also turn the copy by
 * fEuler degrees about z.
 */
using UnityEngine;

public class Meteo : MonoBehaviour {

	//캐쉬
	public Transform Respown;

	//운석 발사 방향 및 회전값
	public float fUpPower;
	public float fForwardPower;
	public float fEuler;
	//스폰할 프리팹 종류 선택
	public bool bMeteoMode;
	public bool bThrowSpearMode;
	public bool bThrowColorWallMode;
	public bool bThrowSnowBall;
	public bool bFireMeteo;

	private void OnTriggerEnter2D(Collider2D _col){
		//닿은 물체가 플레이어가 아니면 리턴
		if(!_col.tag.Equals("Player")){
			return;
		}
		//인스펙터 창에서 스폰할 운석 선택
		if(bMeteoMode){
			int Count = PrefabManager.Call().MetePrefap.Length;
			// Random.Range with int arguments excludes the maximum, so with Count 3 the index is
			// 0, 1 or 2.
			int Index = Random.Range(0, Count);
			GameObject Meteo = Instantiate(PrefabManager.Call().MetePrefap[Index]);
			Meteo.transform.position = Respown.position;
			Rigidbody2D MeteoRigid = Meteo.GetComponent<Rigidbody2D>();
			// Velocity is assigned, not added, so with fForwardPower -5 and fUpPower 10 the copy
			// starts moving 5 left and 10 up per second.
			MeteoRigid.velocity = new Vector2(fForwardPower, fUpPower);
			// Meteor and fire copies last 2 seconds; spear, wall and snowball copies last 3.
			Destroy(Meteo,2f);			
		}
		if(bThrowSpearMode){
			int Count = PrefabManager.Call().ThrowSpearPrefap.Length;
			int Index = Random.Range(0, Count);
			GameObject Meteo = Instantiate(PrefabManager.Call().ThrowSpearPrefap[Index]);
			Meteo.transform.position = Respown.position;
			//인스펙터 창에서 입력 받을 fEuler값에 따라 오브젝트 회전
			Meteo.transform.rotation = Quaternion.Euler(new Vector3(0, 0, fEuler));
			Rigidbody2D MeteoRigid = Meteo.GetComponent<Rigidbody2D>();
			MeteoRigid.velocity = new Vector2(fForwardPower, fUpPower);
			Destroy(Meteo,3f);
		}
		if(bThrowColorWallMode){
			int Count = PrefabManager.Call().ThrowColorWallPrefap.Length;
			int Index = Random.Range(0, Count);
			GameObject Meteo = Instantiate(PrefabManager.Call().ThrowColorWallPrefap[Index]);
			Meteo.transform.position = Respown.position;
			//인스펙터 창에서 입력 받을 fEuler값에 따라 오브젝트 회전
			Meteo.transform.rotation = Quaternion.Euler(new Vector3(0, 0, fEuler));
			Rigidbody2D MeteoRigid = Meteo.GetComponent<Rigidbody2D>();
			MeteoRigid.velocity = new Vector2(fForwardPower, fUpPower);
			Destroy(Meteo,3f);
		}
		if(bThrowSnowBall){
			int Count = PrefabManager.Call().SnowBallPrefap.Length;
			int Index = Random.Range(0, Count);
			GameObject Meteo = Instantiate(PrefabManager.Call().SnowBallPrefap[Index]);
			Meteo.transform.position = Respown.position;
			Rigidbody2D MeteoRigid = Meteo.GetComponent<Rigidbody2D>();
			MeteoRigid.velocity = new Vector2(fForwardPower, fUpPower);
			Destroy(Meteo,3f);
		}
		if(bFireMeteo){
			int Count = PrefabManager.Call().FireMeteoPrefap.Length;
			int Index = Random.Range(0, Count);
			GameObject Meteo = Instantiate(PrefabManager.Call().FireMeteoPrefap[Index]);
			Meteo.transform.position = Respown.position;
			Meteo.transform.rotation = Quaternion.Euler(new Vector3(0, 0, fEuler));
			Rigidbody2D MeteoRigid = Meteo.GetComponent<Rigidbody2D>();
			MeteoRigid.velocity = new Vector2(fForwardPower, fUpPower);
			Destroy(Meteo,2f);
		}
	}
}
