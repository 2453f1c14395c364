/// <summary>
/// States that modify an enemy's movement.
/// </summary>
[System.Flags]
public enum ModifiedState {
	None = 0,
	Phone = 1
}
