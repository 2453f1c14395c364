using UnityEngine;

/// <summary>
/// Health of a tower that enemies hit.
/// </summary>
public class TowerHealth : Health {
	public int initialHealth;
	int currentHealth;

	public override event HitHandler hitEvent;

	void Awake() {
		currentHealth = initialHealth;
	}

	public override int InitialHealth { get { return initialHealth; } }
	public override int CurrentHealth { get { return currentHealth; } }
	public override float NormalizedHealth { get { return (float)currentHealth / initialHealth; } }

	public override void ConsumeHealth(int damage) {
		currentHealth = System.Math.Max(currentHealth - damage, 0);
	}

	public override void OnHit() {
		if(hitEvent != null)
			hitEvent(this);
	}
}
