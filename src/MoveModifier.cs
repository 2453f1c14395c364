using System.Collections.Generic;

/// <summary>
/// Keeps the modifiers applied to an enemy's movement.
/// </summary>
public class MoveModifier {
	public List<ModifiedState> modifiers = new List<ModifiedState>();

	public void AppendModifier(ModifiedState state) {
		modifiers.Add(state);
	}

	public void RemoveModifier(ModifiedState state) {
		modifiers.Remove(state);
	}
}
