/*
 * Tower animation event that, if a prefab is set, spawns the shoot effect as a sibling under the
 * tower's parent.
 */
using UnityEngine;

public class LGSeniorTowerEvents : TowerEvents {
	public GameObject shootEffectPrefab;

	void ShootEffect() {
		if(shootEffectPrefab != null) {			
			GameObject go = Instantiate(shootEffectPrefab);
			go.transform.SetParent(transform.parent);
		}
	}
}
