/// <summary>
/// Tower kinds; each has one win-sound slot.
/// </summary>
public enum TowerTypes {
	LGSenior, Jukebox
}
