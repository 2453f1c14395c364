using UnityEngine;

/// <summary>
/// Base of the animation event scripts; finds the enemy's StateMachine.
/// </summary>
public class Basic_Events : MonoBehaviour {
	protected StateMachine sm;

	// Use this for initialization
	void Start () {
		Init();
	}

	protected virtual void Init() {
		sm = GetComponentInParent<StateMachine>();
	}
}
