/// <summary>
/// Two pause states, RESUME as 0 and PAUSE as 1.
/// </summary>
public enum PauseMenu
{
	RESUME,
	PAUSE
}
