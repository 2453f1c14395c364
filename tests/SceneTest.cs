using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share the stand-in's one scene: each begins with it empty.
/// </summary>
public abstract class SceneTest {
	protected SceneTest() {
		Engine.Clear();
	}

	protected static GameLogic Boot(string scene) {
		Host.Boot(scene, new LevelDescriptor { sceneName = scene, levelNumber = "3" });
		return Singleton<GameLogic>.Instance;
	}
}
