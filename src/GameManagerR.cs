/// <summary>
/// The round's outcome: the coins it earned and whether it was won, both set when the round ends.
/// </summary>
public class GameManagerR
{
	public static int rewardCoins;
	public bool bWin;
	public int ydCount;

	public void AddYDCount ()
	{
		ydCount ++;
	}
}
