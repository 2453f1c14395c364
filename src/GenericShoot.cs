using UnityEngine;

/// <summary>
/// Throws a projectile of each prefab from the enemy.
/// </summary>
public class GenericShoot : MonoBehaviour {
	public GameObject[] projectilePrefabs;

	public void CreateProjectiles() {
		foreach(GameObject prefab in projectilePrefabs)
			Instantiate(prefab).transform.position = transform.position;
	}
}
