/*
 * On Awake, sets each unlock token to true and then each lock token to false in the profile, so a
 * token in both lists ends false.
 */
using UnityEngine;
using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;

public class LevelPrize : MonoBehaviour {
	public ObscuredString[] lockTokens;
	public ObscuredString[] unlockTokens;

	void Awake() {
		foreach(ObscuredString token in unlockTokens){
			Singleton<GameLogic>.Instance.profileManager.SetBool(token, true);
		}

		foreach(ObscuredString token in lockTokens){
			Singleton<GameLogic>.Instance.profileManager.SetBool(token, false);
		}
	}	
}
