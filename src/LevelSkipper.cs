/*
 * Toggles GameLogic's level-skipping flag and colours this button green when it is on and blue
 * when off. The other handler opens the platform achievements UI.
 */
using UnityEngine;

public class LevelSkipper : MonoBehaviour {
	public void ToggleSkipper() {
		Singleton<GameLogic>.Instance.skippingLevelsEnabled = !Singleton<GameLogic>.Instance.skippingLevelsEnabled;
        if (Singleton<GameLogic>.Instance.skippingLevelsEnabled)
			GetComponent<UnityEngine.UI.Image>().color = Color.green;
		else
			GetComponent<UnityEngine.UI.Image>().color = Color.blue;
	}

	public void TurnOnAchievements() {
		Social.ShowAchievementsUI();
	}
}
