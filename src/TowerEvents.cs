using UnityEngine;

/// <summary>
/// Animation events of a tower's model.
/// </summary>
public class TowerEvents : MonoBehaviour {
	public void Shoot() {
		GetComponentInParent<TowerShoot>().CreateProjectile();
	}
}
