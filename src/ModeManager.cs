using UnityEngine;

/// <summary>
/// The mode being played and the progress saved per mode: the highest unlocked level of each map
/// (0-based map index, first level 1) and the best stars of each level.
/// </summary>
public class ModeManager
{
	public GameMode curMode;
	public int zombieModeLevel = PlayerPrefs.GetInt ("ZombieModeLevel", 1);

	public int getLevelModeLevel (int map)
	{
		return PlayerPrefs.GetInt ("LevelModeLevel" + map, 1);
	}

	public void setLevelModeLevel (int map, int level)
	{
		PlayerPrefs.SetInt ("LevelModeLevel" + map, level);
	}

	public int getBombBreakModeLevel (int map)
	{
		return PlayerPrefs.GetInt ("BombBreakModeLevel" + map, 1);
	}

	public void setBombBreakModeLevel (int map, int level)
	{
		PlayerPrefs.SetInt ("BombBreakModeLevel" + map, level);
	}

	public int getHostageRescueModeLevel (int map)
	{
		return PlayerPrefs.GetInt ("HostageRescueModeLevel" + map, 1);
	}

	public void setHostageRescueModeLevel (int map, int level)
	{
		PlayerPrefs.SetInt ("HostageRescueModeLevel" + map, level);
	}

	public int getStars (GameMode mode, int map, int level)
	{
		return PlayerPrefs.GetInt ("Stars" + mode + map + "_" + level, 0);
	}

	public void setStars (GameMode mode, int map, int level, int stars)
	{
		PlayerPrefs.SetInt ("Stars" + mode + map + "_" + level, stars);
	}

	public void SetZombieModeLevel (int level)
	{
		zombieModeLevel = level;
		PlayerPrefs.SetInt ("ZombieModeLevel", level);
	}
}
