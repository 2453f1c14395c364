using System.Collections.Generic;

/// <summary>
/// Profile flags by name; a level's flag is named by its id and token, e.g. "B1_Completed".
/// </summary>
public class ProfileManager {
	Dictionary<string, bool> flags = new Dictionary<string, bool>();

	public bool GetLevelBool(LevelIDs levelID, LevelInfoTokens token) {
		bool value;
		flags.TryGetValue(levelID + "_" + token, out value);
		return value;
	}

	public void SetLevelBool(LevelIDs levelID, LevelInfoTokens token, bool value) {
		SetBool(levelID + "_" + token, value);
	}

	public void SetBool(string token, bool value) {
		flags[token] = value;
	}
}
