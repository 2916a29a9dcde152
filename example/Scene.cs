using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part: builds in code the scene that holds the results and pause screens and the
/// screens beside them, wired as the scene would wire them, runs its frames, and plays what a
/// round and a player do.
/// </summary>
public class Scene
{
	public OverUI over;
	public PauseUI pause;
	public PlayUI play;
	public PlayRateFps1 rate;
	public ContinueUI continueUI;
	public FreeMOrGUI freeMOrG;
	public QDT qdt;
	public GamePlayR sound;
	public Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject> ();

	/// <summary>What NGUI's button does after the button's own scripts: calls the screen's handler.</summary>
	public class ClickHandler : MonoBehaviour
	{
		public Action onClick;

		void OnClick ()
		{
			onClick ();
		}
	}

	public static Scene Build ()
	{
		Engine.Clear ();
		Time.timeScale = 1;
		Scene scene = new Scene ();

		scene.play = Widget<PlayUI> ("PlayUI");
		scene.play.qPlay = Panel ("Play", true);
		scene.rate = Widget<PlayRateFps1> ("PlayRateFps1");
		scene.rate.qRate = Panel ("Rate", false);
		scene.continueUI = Widget<ContinueUI> ("ContinueUI");
		scene.continueUI.qContinue = Panel ("Continue", false);
		scene.freeMOrG = Widget<FreeMOrGUI> ("FreeMOrGUI");
		scene.freeMOrG.qFreeMOrG = Panel ("FreeMOrG", false);
		scene.qdt = Widget<QDT> ("QDT");
		scene.qdt.qQDT = Panel ("QDTPanel", false);
		scene.sound = Widget<GamePlayR> ("GamePlayR");
		scene.sound.winSound = Widget<AudioSource> ("WinSound");
		scene.sound.lostSound = Widget<AudioSource> ("LostSound");

		OverUI over = scene.over = Widget<OverUI> ("OverUI");
		over.qOver = Panel ("QOver", true);
		over.kills = Widget<UILabel> ("Kills");
		over.headShots = Widget<UILabel> ("HeadShots");
		over.time = Widget<UILabel> ("Time");
		over.reward = Widget<UILabel> ("Reward");
		over.levelObj = Panel ("LevelObj", false);
		over.level = Widget<UILabel> ("Level");
		over.nextLevelBtn = scene.Button ("OverUI", "NextLevelBtn", over.ResponseQOverBtn);
		over.result = Widget<UILabel> ("Result");
		over.mode = Widget<UILabel> ("Mode");
		over.resultWait = Widget<UILabel> ("ResultWait");
		over.stars = new GameObject[] { Panel ("Star1", false), Panel ("Star2", false), Panel ("Star3", false) };
		over.starsParent = new GameObject[] { Panel ("Stars", true) };
		over.starBg = Panel ("StarBg", false);
		over.slider = Widget<UISlider> ("OverLoadingBar");
		foreach (string name in new string[] { "RestartBtn", "MenuBtn", "RateBtn", "ShareBtn", "RankBtn", "Game1", "GetFreeCoinsBtn" })
			scene.Button ("OverUI", name, over.ResponseQOverBtn);
		over.resultWait.gameObject.SetActive (false);
		over.slider.gameObject.SetActive (false);

		PauseUI pause = scene.pause = Widget<PauseUI> ("PauseUI");
		pause.qPause = Panel ("QPause", true);
		pause.sensitivity = Widget<UISlider> ("Sensitivity");
		pause.smoothSpeedSlider = Widget<UISlider> ("SmoothSpeed");
		pause.sensitivityValue = Widget<UILabel> ("SensitivityValue");
		pause.smoothSpeedLabel = Widget<UILabel> ("SmoothSpeedValue");
		pause.ts = Widget<TweenScale> ("PauseTween");
		pause.slider = Widget<UISlider> ("PauseLoadingBar");
		foreach (string name in new string[] { "Resume", "Exit", "GetFreeCoinsBtn" })
			scene.Button ("PauseUI", name, pause.PauseBtnResponse);
		scene.Button ("ContinueUI", "Decline", scene.continueUI.ResponseContinueBtn);

		// The scene's first frame starts every script.
		Engine.Frame (0);
		return scene;
	}

	static T Widget<T> (string name) where T : MonoBehaviour, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}

	static GameObject Panel (string name, bool active)
	{
		GameObject panel = new GameObject (name);
		panel.SetActive (active);
		return panel;
	}

	GameObject Button (string screen, string name, Action handler)
	{
		GameObject button = new GameObject (name);
		button.AddComponent<BtnClick> ();
		button.AddComponent<ClickHandler> ().onClick = handler;
		buttons [screen + "/" + name] = button;
		return button;
	}

	/// <summary>A tap on a button, named "screen/button", as NGUI hands it to the button's scripts.</summary>
	public void Click (string button)
	{
		buttons [button].SendMessage ("OnClick");
	}

	/// <summary>Runs frames of half a second for the given seconds.</summary>
	public void Frames (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.5f)
			Engine.Frame (0.5f);
	}

	/// <summary>
	/// Plays the round's part: a level-mode or zombie round at the level, or a competitive, sniper or
	/// knife round, on the current map runs for 30 s with these counts, then ends through the results
	/// screen (reason 1: time ran out).
	/// </summary>
	public void PlayRound (bool win = true, int reason = 0, GameMode mode = GameMode.LevelMode, int level = 1,
		int kills = 5, int headshots = 2, int hits = 8, int shots = 10, int reward = 100)
	{
		GameR.SetGameState (GameState.PLAY);
		GameR.modeManager.curMode = mode;
		if (mode == GameMode.LevelMode) {
			LevelModeManager.curSelectLevel = level;
			LevelModeManager.playTime = Time.time;
			LevelModeManager.killedCount = kills;
			LevelModeManager.headshots = headshots;
		} else if (mode == GameMode.ZombieMode) {
			ZombieQModeManager.curSelectLevel = level;
			ZombieQModeManager.playTime = Time.time;
			ZombieQModeManager.killedCount = kills;
			ZombieQModeManager.headshots = headshots;
		} else {
			// Competitive, sniper and knife rounds.
			GangsterQModeManager.playTime = Time.time;
			GangsterQModeManager.killedCount = kills;
			GangsterQModeManager.headshots = headshots;
		}
		Frames (30);
		PlayerRManager.player.shoothited = hits;
		PlayerRManager.player.shootCount = shots;
		GameManagerR.rewardCoins = reward;
		GameR.gameManager.bWin = win;
		over.ShowGameOver (reason);
	}
}
