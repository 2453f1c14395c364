using UnityEngine;

/// <summary>
/// Shows or hides parts of the level's GUI, which lie directly under it.
/// </summary>
public class CameraManager : MonoBehaviour {
	public GameObject[] saAndPowerSlotsHints;

	public void ActivateGUIPart(bool active, Tags tag) {
		foreach(Transform part in transform.FindChildrenWithTag(tag))
			part.gameObject.SetActive(active);
	}

	public void ActivateSAandPowerSlotsHintAll(bool active) {
		foreach(GameObject hint in saAndPowerSlotsHints)
			hint.SetActive(active);
	}
}
