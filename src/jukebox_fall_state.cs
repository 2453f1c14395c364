using UnityEngine;

/// <summary>
/// The click collider is off while the jukebox falls and comes back on when the state exits.
/// </summary>
public class jukebox_fall_state : StateMachineBehaviour {
	
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Expects a root child named ClickCollider with a Collider2D.
		animator.transform.root.Find("ClickCollider").GetComponent<Collider2D>().enabled = false;
	}

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		animator.transform.root.Find("ClickCollider").GetComponent<Collider2D>().enabled = true;
	}
}
