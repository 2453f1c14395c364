using UnityEngine;

/// <summary>
/// Health of an enemy.
/// </summary>
public class EnemyHealth : MonoBehaviour {
	public int health;
}
