using UnityEngine;

/// <summary>
/// The states and movement modifiers applied to an enemy.
/// </summary>
public class EnemyStats : MonoBehaviour {
	public ModifiedState modifiedState;
	public MoveModifier moveModifier = new MoveModifier();
}
