using UnityEngine;

/// <summary>
/// Creates the tower's projectiles and tells who listens.
/// </summary>
public class TowerShoot : MonoBehaviour {
	public GameObject projectilePrefab;

	public event System.Action<GameObject> projectileCreatedEvent;

	public void CreateProjectile() {
		GameObject projectile = Instantiate(projectilePrefab);
		projectile.transform.position = transform.position;

		if(projectileCreatedEvent != null)
			projectileCreatedEvent(projectile);
	}
}
