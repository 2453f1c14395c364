using UnityEngine;

/// <summary>
/// Marks a projectile that an enemy throws.
/// </summary>
public class TofuProjectile : MonoBehaviour {
}
