/*
 * Warning dialog: Back re-enables the AvatarCamera if found, Yes forwards to the select-screen
 * continue handler, and both destroy the dialog.
 */
using UnityEngine;

public class LackCoffeWarning : MonoBehaviour {
	public SelectScreenContinue sscont;

	public void OnBack() {
		var avatarCamera = GameObject.Find("AvatarCamera");

		if(avatarCamera != null) {
			avatarCamera.GetComponent<Camera>().enabled = true;
		}

		GameObject.Destroy(gameObject);
	}

	public void OnYes() {
		sscont.OnPointerDown();
		GameObject.Destroy(gameObject);
	}
}
