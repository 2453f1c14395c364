using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Unity's part in loading a scene: scenes are not written, so their objects are built here, with
/// InitGame first and the GameLogic prefab, an asset kept across loads.
/// </summary>
public static class Host {
	// An object built inactive wakes when activated, with its fields set, as a scene's do.
	public static GameObject Make(string name, Transform parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		go.SetActive(active);
		return go;
	}

	public static GameObject Boot(string scene, params LevelDescriptor[] levels) {
		Application.LoadLevel(scene);

		GameObject prefab = Make("GameLogic", null, false);
		Object.DontDestroyOnLoad(prefab);
		prefab.AddComponent<LevelAudioManager>();
		GameLogic gl = prefab.AddComponent<GameLogic>();
		gl.levelDescriptors = levels;
		gl.GlobalDescriptor = new GlobalDescriptor { masterMixer = new AudioMixer {
			groups = new[] { new AudioMixerGroup { name = "Music" }, new AudioMixerGroup { name = "SFX" } } } };

		AddInitGame(prefab);
		return prefab;
	}

	public static void AddInitGame(GameObject gameLogicPrefab) {
		GameObject init = Make("InitGame", null, false);
		init.AddComponent<InitGame>().gameLogic = gameLogicPrefab;
		init.SetActive(true);
	}
}
