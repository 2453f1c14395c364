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
}
