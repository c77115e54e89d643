/// <summary>
/// Holds whose turn it is; team 0 plays first.
/// </summary>
public static class HotSeatHandler
{
	public static int currentTeam = 0;

	public static bool isItMyTurn(int team)
	{
		return team == currentTeam;
	}
}
