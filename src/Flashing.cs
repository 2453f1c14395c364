using UnityEngine;

/// <summary>
/// While enabled, blinks the renderers under it.
/// </summary>
public class Flashing : MonoBehaviour {
	public float interval = 0.1f;
	float time;

	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;

		foreach(Renderer rend in GetComponentsInChildren<Renderer>())
			rend.enabled = (int)(time / interval) % 2 == 0;
	}
}
