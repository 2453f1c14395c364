/*
 * At Start, subscribes to the sibling TowerShoot's projectile-created event, which passes each
 * created projectile GameObject.
 */
using UnityEngine;

public class HandleShootInfo : MonoBehaviour {
	TowerShoot ts;

	// Use this for initialization
	void Start () {
		ts = GetComponent<TowerShoot>();
		ts.projectileCreatedEvent += OnProjectileCreated;
	}

	void OnProjectileCreated(GameObject projectile) {
	}
}
