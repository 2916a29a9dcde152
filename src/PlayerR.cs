using UnityEngine;

public class PlayerRManager
{
	public static PlayerR player = new PlayerR ();
}

/// <summary>
/// The player: health, the round's hits and shots, and the totals saved in PlayerPrefs (coins,
/// kills, rate prompts and each mode's record per map, the leaderboards' source).
/// </summary>
public class PlayerR
{
	public int blood = 100;
	public int coins = PlayerPrefs.GetInt ("coins", 0);
	public int shoothited;
	public int shootCount;
	public int killCount = PlayerPrefs.GetInt ("killCount", 0);
	public int rateCount = PlayerPrefs.GetInt ("rateCount", 0);

	/// <summary>The competitive wins of the map that getCTJ loaded.</summary>
	public int CWin;

	public void setCoins (int coins)
	{
		this.coins = coins;
		PlayerPrefs.SetInt ("coins", coins);
	}

	public void AddKillCount (int count)
	{
		killCount += count;
		PlayerPrefs.SetInt ("killCount", killCount);
	}

	public void AddRateCount ()
	{
		rateCount ++;
		PlayerPrefs.SetInt ("rateCount", rateCount);
	}

	public void setCTJ (bool win, int kills, int headshots)
	{
		addRecord ("CTJ", win, kills, headshots);
	}

	public void setSTJ (bool win, int kills, int headshots)
	{
		addRecord ("STJ", win, kills, headshots);
	}

	public void setKTJ (bool win, int kills, int headshots)
	{
		addRecord ("KTJ", win, kills, headshots);
	}

	public void setETJ (bool win, int kills, int headshots)
	{
		addRecord ("ETJ", win, kills, headshots);
	}

	/// <summary>Loads the competitive wins of a map, 1-based as curMapIndex, into CWin.</summary>
	public void getCTJ (int map)
	{
		CWin = PlayerPrefs.GetInt ("CTJ" + map + "Win", 0);
	}

	/// <summary>Adds a round to the mode's record (wins, kills, headshots) for the current map.</summary>
	void addRecord (string mode, bool win, int kills, int headshots)
	{
		string key = mode + GameR.mapManager.curMapIndex;
		if (win) {
			PlayerPrefs.SetInt (key + "Win", PlayerPrefs.GetInt (key + "Win", 0) + 1);
		}
		PlayerPrefs.SetInt (key + "Kills", PlayerPrefs.GetInt (key + "Kills", 0) + kills);
		PlayerPrefs.SetInt (key + "Headshots", PlayerPrefs.GetInt (key + "Headshots", 0) + headshots);
	}
}
