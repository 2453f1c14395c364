using UnityEngine;

/// <summary>
/// A tower's projectile; tells who listens when it engages a powerup.
/// </summary>
public class Projectile : MonoBehaviour {
	public event System.Action<object, Powerup> powerupEngagedEvent;

	public void EngagePowerup(Powerup powerup) {
		if(powerupEngagedEvent != null)
			powerupEngagedEvent(this, powerup);
	}
}
