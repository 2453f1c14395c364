/*
 * Once a level is initialised, listens for the wave manager's column-reached event. When the
 * reached column equals the alert column, it shows the special-ability and power-slot hints, then
 * hides them after alertDuration seconds.
 */
using UnityEngine;
using System.Collections;

public class HintReminder : MonoBehaviour, ILevelManager {
	GameObject[] hints;

	CameraManager cm;

	// Use this for initialization
	void Start () {
		cm = Singleton<GameLogic>.Instance.cameraManager;
	}

	IEnumerator DeactivateObjects(float delay) {
		yield return new WaitForSeconds(delay);

		cm.ActivateSAandPowerSlotsHintAll(false);
	}

	private void OnColumnReached(int i) {
		if(Singleton<GameLogic>.Instance.GlobalDescriptor.alertColumnIdx == i) {
			cm.ActivateSAandPowerSlotsHintAll(true);
			StartCoroutine(DeactivateObjects(Singleton<GameLogic>.Instance.GlobalDescriptor.alertDuration));
		}
	}

	public void OnInitLevel(int levelIndex) {
		Singleton<GameLogic>.Instance.waveManager.columnReached += OnColumnReached;
	}

	public void OnStartLevel() {}
}
