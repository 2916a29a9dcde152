using System;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class OverUITests
{
	/// <summary>A won level-mode round on map 1, level 1, with the level's saved progress as given.</summary>
	static Scene WinLevel1 (int hits = 8, int unlocked = 1, int savedStars = 0)
	{
		Scene scene = Scene.Build ();
		GameR.mapManager.curMapIndex = 1;
		GameR.modeManager.setLevelModeLevel (0, unlocked);
		GameR.modeManager.setStars (GameMode.LevelMode, 0, 1, savedStars);
		scene.PlayRound (hits: hits);
		return scene;
	}

	static int StarsShown (Scene scene)
	{
		return Array.FindAll (scene.over.stars, star => star.activeSelf).Length;
	}

	[Fact]
	public void WonRoundShowsTheResultsStarsRewardAndUnlocksTheNextLevel ()
	{
		PlayerRManager.player.rateCount = 0;
		int coins = PlayerRManager.player.coins;
		Scene scene = WinLevel1 ();
		OverUI over = scene.over;
		Assert.Equal ("YOU WIN!", over.resultWait.text);
		Assert.True (over.resultWait.gameObject.activeSelf);
		Assert.True (Ads.ads.bannerShown);
		Assert.False (scene.play.qPlay.activeSelf);
		Assert.False (over.qOver.activeSelf);

		scene.Frames (2);
		Assert.True (over.qOver.activeSelf);
		Assert.Equal (Color.green, over.result.color);
		Assert.Equal (new[] { "YOU WIN!", "5", "2", "32", "100", "L1" }, new[] { over.result.text, over.kills.text, over.headShots.text, over.time.text, over.reward.text, over.level.text });
		Assert.Equal (coins + 100, PlayerRManager.player.coins);
		Assert.True (over.nextLevelBtn.activeSelf);
		Assert.Equal (2, GameR.modeManager.getLevelModeLevel (0));
		Assert.Equal (2, LevelModeManager.curSelectLevel);
		Assert.True (scene.rate.qRate.activeSelf);
		Assert.True (scene.sound.winSound.isPlaying);
		for (int stars = 1; stars <= 3; stars ++) {
			Assert.Equal (stars - 1, StarsShown (scene));
			scene.Frames (1);
		}
		Assert.Equal (3, StarsShown (scene));
	}
}
