/*
 * Entering the animator state this is attached to makes the game lose.
 */
using UnityEngine;

public class HighFiveState : StateMachineBehaviour {
	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		Singleton<GameLogic>.Instance.looseGame.Loose();
	}
}
