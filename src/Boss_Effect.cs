using UnityEngine;

// Effects on the Golem
public class Boss_Effect : MonoBehaviour {

	public GameObject Eff_Laser;	// laser effect (child of the boss)
	public GameObject Eff_Smash;	// smash effect prefab

	// where the boss lands
	public void SpawnSmashEff () {
		GameObject eff = Instantiate (Eff_Smash, transform.position, Quaternion.identity);
		Destroy (eff, 1.0f);
	}
}
