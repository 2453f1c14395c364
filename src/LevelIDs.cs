/// <summary>
/// One id per level scene, named as its scene.
/// </summary>
public enum LevelIDs {
	A1, A2, B1, B2, C1, C2
}
