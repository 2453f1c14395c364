using UnityEngine;

/// <summary>
/// Sits on the enemy root and passes animation parameters to the Animator of its model.
/// </summary>
public class StateMachine : MonoBehaviour {
	Animator animator {
		get { return GetComponentsInChildren<Animator>()[0]; }
	}

	public void SetTrigger(int id) {
		animator.SetTrigger(id);
	}

	public void ResetTrigger(int id) {
		animator.ResetTrigger(id);
	}

	public void SetBool(int id, bool value) {
		animator.SetBool(id, value);
	}
}
