/*
 * At Start, subscribes to the sibling Projectile's powerup-engaged event and tests each engaged
 * powerup for being a PowerupTelephone.
 */
using UnityEngine;

public class HandleEngageInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Projectile>().powerupEngagedEvent += OnPowerupEngaged;
	}

	private void OnPowerupEngaged(object caller, Powerup powerup) {
		PowerupTelephone pt = powerup as PowerupTelephone;

		if(pt != null) {
		}
	}
}
