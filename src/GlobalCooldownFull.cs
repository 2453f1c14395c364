using UnityEngine;

/// <summary>
/// Empty component with no start or per-frame behaviour of its own.
/// </summary>
public class GlobalCooldownFull : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
