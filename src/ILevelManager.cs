/// <summary>
/// A part of the scene that GameLogic inits when the level loads and starts with the level.
/// </summary>
public interface ILevelManager {
	void OnInitLevel(int levelIndex);
	void OnStartLevel();
}
