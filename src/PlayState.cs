using Base;

/// <summary>
/// The race, entered from the main menu's Start; the race itself is not in this code.
/// </summary>
public class PlayState : State
{
	public static int ID = 2;

	public PlayState() : base(ID)
	{
	}
}
