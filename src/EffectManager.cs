using UnityEngine;

public class EffectManager : MonoBehaviour {
    private static EffectManager instance = null; // Singleton

    // Boss of the Stage (null in Normal Stage)
    private Boss_Skill Boss;
    private Boss2_Skill Boss2;

    // Reference of Instance of this Class
    public static EffectManager Call() {
        return instance;
    }

    void Awake() {
        instance = this;
    }

    // Destroy Singleton
    void OnDestroy() {
        instance = null;
    }

    public void Initialization_ForPlay() {
        Boss = FindObjectOfType<Boss_Skill>();
        Boss2 = FindObjectOfType<Boss2_Skill>();
    }

    // Hit Effect at Player (0 : Protect, 1 : Red, 2 : Blue, 3 : Yellow, 4 : Jumping Plat)
    public void PixelParticleInstance(int _Index) {
        GameObject Eff = Instantiate(PrefabManager.Call().PixelParticlePrefap[_Index], GameManager.Call().GetPlayerTrans().position, Quaternion.identity);
        Destroy(Eff, 1.0f);
    }

    // Attack Effect flies to the Boss(GameManager.target), and the Boss takes the Hit
    public void AttackParticleInstance(int _Index) {
        GameObject Eff = Instantiate(PrefabManager.Call().AttackEffPrefap[_Index], GameManager.Call().GetPlayerTrans().position, Quaternion.identity);
        Destroy(Eff, 2.0f);

        if (GameManager.Call().IsBoss) {
            Boss.GetDamage();
        }
        else if (GameManager.Call().IsBoss2) {
            Boss2.GetDamage();
        }
    }
}
