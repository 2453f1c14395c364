using UnityEngine;

/// <summary>
/// The lose screen of a level.
/// </summary>
public class LooseGame : MonoBehaviour {
	public GameObject looseScreen;

	public void Loose() {
		looseScreen.SetActive(true);
	}
}
