using System;
using UnityEngine;

/// <summary>
/// Plays on the engine stand-in what a player does: a won round end on map 1, level 1, the menu
/// button with its loading bar, then a pause in which the sensitivity is changed and resumed.
/// </summary>
public class Program
{
	public static void Main ()
	{
		Scene scene = Scene.Build ();
		OverUI over = scene.over;
		// Set after Build because Engine.Clear drops only scripts and Invokes, not GameR's static
		// managers.
		GameR.mapManager.curMapIndex = 1;
		scene.PlayRound (win: true, mode: GameMode.LevelMode, level: 1, kills: 5, headshots: 2, hits: 8, shots: 10, reward: 100);
		Console.WriteLine ("Round end: " + over.resultWait.text + ", banner shown: " + Ads.ads.bannerShown);

		// Runs four half-second frames, which advance Time.time by 2 s before the results are
		// read.
		scene.Frames (2);
		Console.WriteLine ("Result: " + over.result.text + " in " + (over.result.color.Equals (Color.green) ? "green" : "red or gray"));
		Console.WriteLine ("Kills " + over.kills.text + ", headshots " + over.headShots.text + ", seconds " + over.time.text + ", reward " + over.reward.text);
		Console.WriteLine ("Coins: " + PlayerRManager.player.coins);
		// Each pass runs two frames, one second in all, and the count of active stars is printed
		// after each pass.
		for (int second = 1; second <= 3; second ++) {
			scene.Frames (1);
			Console.WriteLine ("Stars shown after " + second + " s: " + Array.FindAll (over.stars, star => star.activeSelf).Length);
		}
		// The map index here is 0-based, so map 1 (curMapIndex is 1-based) is saved under 0.
		Console.WriteLine ("Level mode, map 1: level " + GameR.modeManager.getLevelModeLevel (0) + " unlocked, next level " + LevelModeManager.curSelectLevel);

		// Click sends OnClick to BtnClick before the screen's handler, because Scene.Button adds
		// them in that order, so btnname is already set when the handler reads it.
		scene.Click ("OverUI/MenuBtn");
		Console.WriteLine ("Menu: state " + GameR.gameState + ", loading bar shown: " + over.slider.gameObject.activeSelf);
		scene.Frames (0.5f);
		Console.WriteLine ("Loading bar: " + over.slider.value + " at progress " + GameR.async.progress);
		scene.Frames (0.5f);
		Console.WriteLine ("Scene activated: " + GameR.async.allowSceneActivation + ", done: " + GameR.async.isDone);

		// Rebuilding drops the old screens and resets timeScale to 1, while PlayerPrefs keep
		// everything saved so far.
		scene = Scene.Build ();
		PauseUI pause = scene.pause;
		GameR.SetGameState (GameState.PLAY);
		pause.ShowQPause ();
		Console.WriteLine ("Paused: state " + GameR.gameState + ", timeScale " + Time.timeScale + ", sensitivity slider " + pause.sensitivity.value + " (" + pause.sensitivityValue.text + ")");
		pause.sensitivity.value = 0.65f;
		pause.SensitivityChange ();
		Console.WriteLine ("Sensitivity moved to " + pause.sensitivityValue.text);
		scene.Click ("PauseUI/Resume");
		// GetFloat returns 1 only if the key was never saved.
		Console.WriteLine ("Resumed: state " + GameR.gameState + ", timeScale " + Time.timeScale + ", saved sensitivity " + PlayerPrefs.GetFloat ("sensitivityValue", 1) + ", saved smoothing " + PlayerPrefs.GetFloat ("smoothSpeed", 1));
	}
}
