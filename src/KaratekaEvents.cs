/*
 * Relays animation events from the model to the KaratekaBicycle on a parent, which is found once
 * at Start.
 */
using UnityEngine;

public class KaratekaEvents : MonoBehaviour {
	private KaratekaBicycle kb;

	// Use this for initialization
	void Start () {
		kb = GetComponentInParent<KaratekaBicycle>();
	}

	public void CheckTowerOrTime() {
		kb.CheckTimeOrTower();
	}

	public void Kick() {				
		kb.Kick();
	}

	public void BicycleFinished() {
		kb.BicycleFinished();
	}

	public void BicycleStarted() {
		kb.BicycleStarted();
	}
}
