using UnityEngine;

/// <summary>
/// Settings of one level scene.
/// </summary>
public class LevelDescriptor {
	public string sceneName;
	public string levelNumber;
	public AudioClip levelMusicClipInit;
	public AudioClip levelMusicClipStart;
	public AudioClip levelAmbientClipStart;
}
