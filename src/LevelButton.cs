/*
 * Pauses level music, then reloads the current scene if restart is set, loads sceneName if it is
 * non-empty, or otherwise loads levelID through GameLogic.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	public string sceneName;
	public bool restart;
	public bool exit;

	public LevelIDs levelID;

	// Use this for initialization
	void Start () {
	
	}

	public void OnButtonClicked() {				
		Singleton<GameLogic>.Instance.levelAudioManager.PauseMusic();

		if(restart) {
			Application.LoadLevel(Application.loadedLevelName);
		} else if(sceneName != string.Empty) {
			Application.LoadLevel(sceneName);
		} else {
			Singleton<GameLogic>.Instance.LoadLevel(levelID);
		}		
	}

}
