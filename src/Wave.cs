using UnityEngine;

/// <summary>
/// A wave of the level; it ends when its condition is satisfied.
/// </summary>
public abstract class Wave : MonoBehaviour {
	public abstract bool ConditionSatisfied();
}
