using UnityEngine.Audio;

/// <summary>
/// Settings shared by all levels.
/// </summary>
public class GlobalDescriptor {
	public int alertColumnIdx;
	public float alertDuration;
	public AudioMixer masterMixer;
}
