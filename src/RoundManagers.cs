// The round counters of each mode, set by the round while it runs: kills, headshots, the Time.time
// at which the round began and, for modes with levels, the level selected (first level 1).

public class LevelModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int curSelectLevel = 1;
}

public class BreakBombModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int curSelectLevel = 1;
}

public class HostageRescueModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int curSelectLevel = 1;
}

public class ZombieQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int curSelectLevel = 1;
}

/// <summary>Competitive, sniper and knife rounds.</summary>
public class GangsterQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class EliteQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}
