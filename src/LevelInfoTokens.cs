/// <summary>
/// The profile flags kept for each level.
/// </summary>
public enum LevelInfoTokens {
	Available, AvailableAnimated, Completed, CompletedAnimated
}
