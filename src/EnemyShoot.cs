using UnityEngine;

/// <summary>
/// Throws one projectile from the enemy.
/// </summary>
public class EnemyShoot : MonoBehaviour {
	public GameObject projectilePrefab;

	public void CreateProjectile() {
		Instantiate(projectilePrefab).transform.position = transform.position;
	}
}
