/*
 * Exercises the pause screen through one helper that builds a scene, starts a round with both
 * settings at 1, hides the banner and pauses. Each test then checks one path: pausing, slider
 * edits, Resume, Exit or the free-coins button.
 */
using UnityEngine;
using Xunit;

public class PauseUITests
{
	/// <summary>A round in play, with sensitivity and smoothing saved at 1, paused.</summary>
	static Scene Paused ()
	{
		Scene scene = Scene.Build ();
		GameR.SetGameState (GameState.PLAY);
		GameR.SetSensitivityValue (1);
		GameR.SetSmoothSpeed (1);
		// Hiding the banner first lets the test at 23 show that pausing is what shows it.
		Ads.ads.hideBanner ();
		scene.pause.ShowQPause ();
		return scene;
	}

	[Fact]
	public void PauseFreezesTimeAndShowsTheSavedSettings ()
	{
		PauseUI pause = Paused ().pause;
		Assert.True (Ads.ads.bannerShown);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (GameState.PAUSE, GameR.gameState);
		// A saved value of 1 puts both sliders at 0.4.
		Assert.Equal (0.4f, pause.sensitivity.value, 5);
		Assert.Equal (0.4f, pause.smoothSpeedSlider.value, 5);
		Assert.Equal ("1", pause.sensitivityValue.text);
		Assert.Equal ("1", pause.smoothSpeedLabel.text);
		Assert.True (pause.qPause.activeSelf);
		Assert.False (pause.slider.gameObject.activeSelf);
		Assert.Equal (1, pause.ts.tweenFactor);
	}

	[Fact]
	public void MovingTheSlidersEditsTheSettings ()
	{
		PauseUI pause = Paused ().pause;
		pause.sensitivity.value = 0.9f;
		pause.SensitivityChange ();
		pause.smoothSpeedSlider.value = 0.15f;
		pause.SmoothSpeedChange ();
		// Sensitivity slider 0.9 gives 2.00 and smoothing slider 0.15 gives 0.50, and both labels
		// use two decimals.
		Assert.Equal (2f, GameR.sensitivityValue, 5);
		Assert.Equal ("2.00", pause.sensitivityValue.text);
		Assert.Equal (0.5f, GameR.smoothSpeed, 5);
		Assert.Equal ("0.50", pause.smoothSpeedLabel.text);
	}

	[Fact]
	public void ResumeRunsTimeSavesTheSettingsAndRestoresTheRound ()
	{
		Scene scene = Paused ();
		scene.pause.sensitivity.value = 0.9f;
		scene.pause.SensitivityChange ();
		// Turned off here so that 62 proves Resume turns it back on.
		scene.play.qPlay.SetActive (false);
		scene.Click ("PauseUI/Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Ads.ads.bannerShown);
		Assert.False (scene.pause.qPause.activeSelf);
		Assert.Equal (2f, PlayerPrefs.GetFloat ("sensitivityValue", 0), 5);
		// Smoothing was never edited, so its saved value stays at 1.
		Assert.Equal (1f, PlayerPrefs.GetFloat ("smoothSpeed", 0), 5);
		Assert.True (scene.play.qPlay.activeSelf);
		Assert.Equal (GameState.PLAY, GameR.gameState);
	}

	[Fact]
	public void ExitLoadsTheMenuWithoutSavingTheEditsAndIgnoresButtons ()
	{
		Scene scene = Paused ();
		scene.pause.sensitivity.value = 0.9f;
		scene.pause.SensitivityChange ();
		// Hidden again so that 75 proves Exit shows the banner.
		Ads.ads.hideBanner ();
		int visits = GameR.gameManager.ydCount;
		scene.Click ("PauseUI/Exit");
		Assert.True (Ads.ads.bannerShown);
		Assert.Equal (GameState.PROGRESS, GameR.gameState);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (visits + 1, GameR.gameManager.ydCount);
		// The edit to 2 is not saved, so the stored value is still 1.
		Assert.Equal (1f, PlayerPrefs.GetFloat ("sensitivityValue", 0), 5);
		Assert.True (scene.pause.slider.gameObject.activeSelf);

		// After Exit, Resume is ignored and the pause panel stays up.
		scene.Click ("PauseUI/Resume");
		Assert.True (scene.pause.qPause.activeSelf);
		// One frame is enough for the load to finish and the progress slider to reach 1.
		scene.Frames (1);
		Assert.Equal (1, scene.pause.slider.value);
		Assert.True (GameR.async.isDone);
	}

	[Fact]
	public void FreeCoinsReachTheAdOffer ()
	{
		Scene scene = Paused ();
		Assert.Equal (new[] { "GetFreeCoint -1: no rewarded ad here, no coins granted" }, OverUITests.Log (() => scene.Click ("PauseUI/GetFreeCoinsBtn")));
	}
}
