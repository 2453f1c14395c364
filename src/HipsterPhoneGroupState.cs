/*
 * Applies the Phone movement modifier for the time the animator is inside this sub-state machine.
 * The Phone bit in modifiedState guards both sides, so repeated enters cannot stack the modifier
 * and exits cannot remove it twice. Leaving also resets the Hit trigger on the parent
 * StateMachine.
 */
using UnityEngine;

public class HipsterPhoneGroupState : StateMachineBehaviour {
	int hit_trg = Animator.StringToHash("Hit");

	public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash) {
		EnemyStats stats = animator.GetComponentInParent<EnemyStats>();
		if(stats != null) {
			if((stats.modifiedState & ModifiedState.Phone) == 0) {
				stats.moveModifier.AppendModifier(ModifiedState.Phone);
				stats.modifiedState |= ModifiedState.Phone;
			}
		}
	}

	public override void OnStateMachineExit(Animator animator, int stateMachinePathHash) {
		EnemyStats stats = animator.GetComponentInParent<EnemyStats>();
		if(stats != null) {
			if((stats.modifiedState & ModifiedState.Phone) != 0) {
				stats.moveModifier.RemoveModifier(ModifiedState.Phone);
				stats.modifiedState &= ~ModifiedState.Phone;
			}
		}

		StateMachine sm = animator.GetComponentInParent<StateMachine>();
		sm.ResetTrigger(hit_trg);
	}
}
