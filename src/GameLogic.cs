using UnityEngine;
using System.Linq;

/// <summary>
/// Game-wide state kept across scenes; joins the managers of each loaded level.
/// </summary>
public class GameLogic : Singleton<GameLogic> {
	public ProfileManager profileManager = new ProfileManager();
	public CameraManager cameraManager;
	public WaveManager waveManager;
	public LevelAudioManager levelAudioManager;
	public LooseGame looseGame;
	public bool localMoney;
	public bool skippingLevelsEnabled;
	public GlobalDescriptor GlobalDescriptor;
	public LevelDescriptor[] levelDescriptors;

	public LevelDescriptor CurrentLevelDescriptor {
		get { return levelDescriptors.FirstOrDefault(d => d.sceneName == Application.loadedLevelName); }
	}

	void Awake() {
		levelAudioManager = GetComponent<LevelAudioManager>();
	}

	public void LoadLevel(LevelIDs levelID) {
		Application.LoadLevel(levelID.ToString());
	}

	public void OnLevelWasLoaded(int level) {
		cameraManager = FindObjectOfType<CameraManager>();
		waveManager = FindObjectOfType<WaveManager>();
		looseGame = FindObjectOfType<LooseGame>();

		foreach(ILevelManager manager in FindObjectsOfType<MonoBehaviour>().OfType<ILevelManager>())
			manager.OnInitLevel(level);
	}

	public void StartLevel() {
		foreach(ILevelManager manager in FindObjectsOfType<MonoBehaviour>().OfType<ILevelManager>())
			manager.OnStartLevel();
	}
}
