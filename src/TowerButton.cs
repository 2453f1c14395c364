using UnityEngine;

/// <summary>
/// A button that selects a tower to build.
/// </summary>
public class TowerButton : MonoBehaviour {
	public bool buttonIsSelected;

	public void OnDeselected() {
		buttonIsSelected = false;
	}
}
