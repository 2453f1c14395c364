using UnityEngine;
using Xunit;

/// <summary>
/// Job 1: InitGame makes GameLogic once, keeps it across scenes and inits the level.
/// </summary>
public class StartTests : SceneTest {
	[Fact]
	public void InitGameMakesOneGameLogicAndInitsTheLevelManagers() {
		GameObject prefab = Host.Boot("A1", new LevelDescriptor { sceneName = "A1" }, new LevelDescriptor { sceneName = "A2" });
		Engine.Frame(0);
		GameLogic gl = Singleton<GameLogic>.Instance;
		Assert.False(gl.levelAudioManager.IsMusicPaused);

		Application.LoadLevel("A2");
		gl.levelAudioManager.PauseMusic();
		Host.AddInitGame(prefab);
		Engine.Frame(0);

		Assert.Same(gl, Assert.Single(Object.FindObjectsOfType<GameLogic>()));
		Assert.False(gl.levelAudioManager.IsMusicPaused);
	}
}
