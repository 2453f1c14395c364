/*
 * At Start, hides one GUI part chosen by GameLogic's localMoney flag, then destroys its own
 * GameObject.
 */
using UnityEngine;

public class HideCashCounter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Singleton<GameLogic>.Instance.cameraManager.ActivateGUIPart(false, Singleton<GameLogic>.Instance.localMoney ? Tags.GUIIteamsLocal : Tags.GUIObjectsShadow);
		Destroy(this.gameObject);
	}
}
