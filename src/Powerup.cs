using UnityEngine;

/// <summary>
/// A powerup that projectiles can engage.
/// </summary>
public class Powerup : MonoBehaviour {
}
