using UnityEngine;

/// <summary>
/// Base of enemy attacks: where the enemy looks for targets, and its StateMachine and EnemyMove.
/// </summary>
public class EnemyDamage : MonoBehaviour {
	public bool paused;
	public float cd;
	public bool atTable;
	public bool IsAttacking;
	public Vector2 attackDirection;
	public float attackRange;
	public LayerMask targetLayer;
	public int demage;

	protected StateMachine state_machine;
	protected EnemyMove movescr;
	protected int attack_trg = Animator.StringToHash("Attack");
	protected int hit_trg = Animator.StringToHash("Hit");

	void Awake() {
		state_machine = GetComponent<StateMachine>();
		movescr = GetComponent<EnemyMove>();
	}
}
