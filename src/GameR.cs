using UnityEngine;

/// <summary>
/// The game's globals: the round's state, the scene being loaded, the managers, and the aim
/// sensitivity and smoothing saved in PlayerPrefs.
/// </summary>
public class GameR
{
	public static GameState gameState;
	public static AsyncOperation async;

	public static GameManagerR gameManager = new GameManagerR ();
	public static ModeManager modeManager = new ModeManager ();
	public static MapManager mapManager = new MapManager ();
	public static PropManager propManager = new PropManager ();

	public static float sensitivityValue = PlayerPrefs.GetFloat ("sensitivityValue", 1);
	public static float smoothSpeed = PlayerPrefs.GetFloat ("smoothSpeed", 1);

	public static void SetGameState (GameState state)
	{
		gameState = state;
	}

	public static void SetSensitivityValue (float value)
	{
		sensitivityValue = value;
		PlayerPrefs.SetFloat ("sensitivityValue", value);
	}

	public static void SetSmoothSpeed (float value)
	{
		smoothSpeed = value;
		PlayerPrefs.SetFloat ("smoothSpeed", value);
	}
}

public enum GameState
{
	PLAY,
	PAUSE,
	QGAMEOVER,
	PROGRESS
}

public enum GameMode
{
	LevelMode,
	CompetitiveMode,
	SniperMode,
	KnifeMode,
	ZombieMode,
	EliteMode,
	BreakBomb,
	HostageRescue
}
