using UnityEngine;

/// <summary>
/// Continue on the select screen before a level: closes the screen and starts the level.
/// </summary>
public class SelectScreenContinue : MonoBehaviour {
	public void OnPointerDown() {
		gameObject.SetActive(false);
		Singleton<GameLogic>.Instance.StartLevel();
	}
}
