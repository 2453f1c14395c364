/*
 * Plays level music and ambience and limits tower win sounds. OnInitLevel routes music and ambient
 * sources to the Music and SFX mixer groups and loops the level's init clips; OnStartLevel swaps
 * in the start music. Nothing is set up in the _OUTRO scene.
 */
using UnityEngine;
using UnityEngine.Audio;

public class LevelAudioManager : MonoBehaviour, ILevelManager {
	private AudioSource aSource;
	private AudioSource aSourceAmbient;

	public bool playWinSounds;

	AudioSource[] winSources;

	AudioMixer masterMixer;

	public void OnInitLevel(int levelIndex) {
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "_OUTRO")
			return;

		masterMixer = Singleton<GameLogic>.Instance.GlobalDescriptor.masterMixer;

		// Sources are added only once per component, so initialising again reuses them rather than
		// adding more AudioSources.
		if(aSource == null) {
			aSource = gameObject.AddComponent<AudioSource>();	
			aSource.outputAudioMixerGroup = masterMixer.FindMatchingGroups("Music")[0];
		}

		if(aSourceAmbient == null) {
			aSourceAmbient = gameObject.AddComponent<AudioSource>();			
			aSourceAmbient.outputAudioMixerGroup = masterMixer.FindMatchingGroups("SFX")[0];
		}

		aSource.playOnAwake = false;
		aSource.clip = Singleton<GameLogic>.Instance.CurrentLevelDescriptor.levelMusicClipInit;
		aSource.volume = 0.07f;
		aSource.loop = true;
		aSource.Play();

		aSourceAmbient.playOnAwake = false;
		aSourceAmbient.clip = Singleton<GameLogic>.Instance.CurrentLevelDescriptor.levelAmbientClipStart;
		aSourceAmbient.volume = 0.5f;
		aSourceAmbient.loop = true;
		aSourceAmbient.Play();

		// One slot per TowerTypes name, indexed by the enum value cast to int; recreating the
		// array on each init clears earlier claims.
		winSources = new AudioSource[System.Enum.GetNames(typeof(TowerTypes)).Length];

		playWinSounds = true;
	}

	public bool IsMusicPaused {
		get { return !aSource.isPlaying; }
	}

	public void PauseMusic() {
		aSource.Pause();
	}

	public void UnpauseMusic() {
		aSource.UnPause();
	}

	public void OnStartLevel() {
		aSource.Stop();
		aSource.clip = Singleton<GameLogic>.Instance.CurrentLevelDescriptor.levelMusicClipStart;
		aSource.Play();
	}

	/// <summary>
	/// The first source to ask for a tower type claims it and keeps getting true. Any other source
	/// for that type gets false, as does every call while playWinSounds is off.
	/// </summary>
	public bool CanPlayWinSource(AudioSource audioSource, TowerTypes towerType) {
		if(!playWinSounds) {
			return false;
		}

		AudioSource current = winSources[(int)towerType];

		if(current == null) {
			winSources[(int)towerType] = audioSource;
			return true;
		} else {
			if(current == audioSource) {
				return true;
			}
		}

		return false;
	}
}
