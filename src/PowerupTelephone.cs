/// <summary>
/// The telephone powerup.
/// </summary>
public class PowerupTelephone : Powerup {
}
