/*
 * Awake spawns the GameLogic prefab if the scene has none; Start then keeps it across scene loads
 * and reports the loaded level.
 */
using UnityEngine;

public class InitGame : MonoBehaviour {
	public GameObject gameLogic;

	void Awake() {
		GameLogic gl = FindObjectOfType(typeof(GameLogic)) as GameLogic;

		if(gl == null) {
			Instantiate(gameLogic);
		}
	}

	void Start () {
		DontDestroyOnLoad(Singleton<GameLogic>.Instance.gameObject);
		Singleton<GameLogic>.Instance.OnLevelWasLoaded(Application.loadedLevel);
	}
}
