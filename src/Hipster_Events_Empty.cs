/*
 * Animation event receiver whose handlers mostly do nothing, so clips firing these event names
 * still find a method. Only audio playback, mirroring and enabling the parent Flashing have
 * effects.
 */
using UnityEngine;

public class Hipster_Events_Empty : MonoBehaviour {
	protected AudioSource asource;

	// Use this for initialization
	void Start () {
		asource = GetComponent<AudioSource>();
	}

	public void EnableFlashing() {
	}

	public void QQ(Object sound) {
	}

	/// <summary>
	/// asource is null when the object has no AudioSource, and then the clip is skipped.
	/// </summary>
	public void PlayAudio(AudioClip sound) {
		if(asource != null) {
			asource.PlayOneShot(sound);
		}
	}

	public void Sound(AudioClip sound) {
	}

	public void TurnAround() {
		Vector3 ls = transform.localScale;
		ls.z *= -1;
		transform.localScale = ls;

		transform.localRotation = Quaternion.Euler(0, 0, 0);
	}

	public void StartWalking() {
	}

	public void Run() {
	}

	public void Fly() {	
	}

	public void Sound() {	
	}	

	public void ShootVinyl() {
	}

	public void AvatarRandomize() {
	}

	public void SitStartCompleted() {
	}

	public virtual void DetachedFlashing() {
		GetComponentInParent<Flashing>().enabled = true;		
	}
}
