/*
 * Abstract contract for hittable objects: subclasses raise hitEvent, expose initial, current and
 * normalized health, and apply damage and hit reactions.
 */
using UnityEngine;

public abstract class Health : MonoBehaviour {
	public delegate void HitHandler(object caller);
	public abstract event HitHandler hitEvent;

	public abstract int InitialHealth { get; }
	public abstract int CurrentHealth { get; }
	public abstract float NormalizedHealth { get; }
	public abstract void ConsumeHealth(int damage);
	public abstract void OnHit();
}
