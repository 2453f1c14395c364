/*
 * Damage behaviour for a karateka whose attack is a bicycle kick driven by animation events. While
 * not paused or at a table, Update raycasts ahead, and a living target starts the bicycle, stops
 * movement and resets the timer. The forwarded events then decide each cycle whether to stop,
 * apply damage per kick and restore movement when it ends.
 */
using UnityEngine;

public class KaratekaBicycle : EnemyDamage {
	private int bicycle_start_trg = Animator.StringToHash("BicycleStart");	
	private	int bicycle_stop_trg = Animator.StringToHash("BicycleStop");
	/// <summary>
	/// Zero or negative means no time limit; only a positive value can end the bicycle by time.
	/// </summary>
	public	float maxBicycleTime = -1;
	private	float bicycleTimeElapsed;
	private	Health _currentHealthTarget;

	private Health currentHealthTarget {
		get { return _currentHealthTarget; }
		set { _currentHealthTarget = value; }
	}

	// Update is called once per frame
	void Update () {
		if(paused)
			return;

		if(cd > 0)
			cd -= Time.deltaTime;

		if(atTable)
			return;

		if(IsAttacking == false) {
			RaycastHit2D hit = Physics2D.Raycast(transform.position, attackDirection, attackRange, targetLayer);

			if(hit.collider != null) {
				currentHealthTarget = hit.transform.GetComponent<Health>();

				// A target already at zero health starts no attack; pending attack and hit
				// triggers are cleared instead.
				if(currentHealthTarget.NormalizedHealth <= 0) {
					state_machine.ResetTrigger(attack_trg);
					state_machine.ResetTrigger(hit_trg);
				} else {
					state_machine.SetTrigger(bicycle_start_trg);
					bicycleTimeElapsed = 0;

					IsAttacking = true;
					movescr.canMove = false;
				}				
			}
		} else {
			bicycleTimeElapsed += Time.deltaTime;
		}
	}

	public void CheckTimeOrTower() {
		RaycastHit2D hit = Physics2D.Raycast(transform.position, attackDirection, attackRange, targetLayer);

		if(hit.collider != null) {
			currentHealthTarget = hit.transform.GetComponent<Health>();
		} else {
			currentHealthTarget = null;
		}

		bool isTowerInRange = hit.collider != null;
		// With maxBicycleTime 3 and 3.2 seconds elapsed, the stop trigger fires even with a tower
		// still in range.
		bool isTimeOver = maxBicycleTime > 0 && bicycleTimeElapsed >= maxBicycleTime;

		bool finishBicycle =  !isTowerInRange || isTimeOver;

		if(finishBicycle) {
			state_machine.SetTrigger(bicycle_stop_trg);
		}
	}

	public void Kick() {		

		if(currentHealthTarget != null) {
			currentHealthTarget.OnHit();
			currentHealthTarget.ConsumeHealth(demage);
		}

		// A missing target or one this kick brought to zero clears pending hit and attack
		// triggers.
		if(currentHealthTarget == null || currentHealthTarget.NormalizedHealth <= 0) {
			state_machine.ResetTrigger(hit_trg);			
			state_machine.ResetTrigger(attack_trg);
		}
	}

	public void BicycleFinished() {
		movescr.canMove = true;
		IsAttacking = false;

		state_machine.ResetTrigger(bicycle_start_trg);
	}

	public void BicycleStarted() {
		movescr.canMove = false;
	}
}
