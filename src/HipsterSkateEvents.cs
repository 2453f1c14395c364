/*
 * Hipster event receiver that, after the base set-up, fetches EnemyStats again and sets the
 * IsRiding bool and RideStart trigger.
 */
using UnityEngine;

public class HipsterSkateEvents : HipsterBasicEvents {
	private readonly int startRideTrg = Animator.StringToHash("RideStart");
	private readonly int boolIsRiding = Animator.StringToHash("IsRiding");

	// Use this for initialization
	protected override void Init() {
		base.Init();
		
		enemyStats = GetComponentInParent<EnemyStats>();

		sm.SetBool(boolIsRiding, true);
		sm.SetTrigger(startRideTrg);
	}	
}
