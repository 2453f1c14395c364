/*
 * Animation event receiver for a hipster enemy; clips call its methods, which act on EnemyMove,
 * EnemyStats and other components on its parents.
 */
using UnityEngine;

public class HipsterBasicEvents : Basic_Events 
{
	protected EnemyMove enemyMove;
	protected EnemyStats enemyStats;

	private int trgSitHighFive = Animator.StringToHash("SitHighFive");
	private int trgWalkHighFive = Animator.StringToHash("WalkHighFive");
	private int boolIsOtherSitting = Animator.StringToHash("IsOtherSitting");

	protected override void Init() {
		base.Init();

		enemyMove = GetComponentInParent<EnemyMove>();
		enemyStats = GetComponentInParent<EnemyStats>();
	}

	public void StartWalking() {
		enemyMove.canMove = true;
	}

	/// <summary>
	/// If the table barrier holds another hipster, the SitHighFive trigger is set, and the locked
	/// hipster gets IsOtherSitting and WalkHighFive. Both branches release the barrier, then
	/// EnemyDamage is marked as at the table.
	/// </summary>
	public void SitStartCompleted() {
		EnemyMove em = GetComponentInParent<EnemyMove>();
		if(em.tableBarrier.lockedObject) {				
			StateMachine lockedHipster = em.tableBarrier.lockedObject.GetComponent<StateMachine>();

			sm.SetTrigger(trgSitHighFive);
			lockedHipster.SetBool(boolIsOtherSitting, true);
			lockedHipster.SetTrigger(trgWalkHighFive);

			em.tableBarrier.releaseBarrier = true;

		}
		else {
			em.tableBarrier.releaseBarrier = true;
		}

		GetComponentInParent<EnemyDamage>().atTable = true;
	}

	public void CreateProjectile() {
		GetComponentInParent<EnemyShoot>().CreateProjectile();
	}

	public void CreateProjectiles() {
		GetComponentInParent<GenericShoot>().CreateProjectiles();
	}

	void Sound() {}
}
