/// <summary>
/// Object tags used by the scripts.
/// </summary>
public enum Tags {
	Enemy, GUIIteamsLocal, GUIObjectsShadow
}
