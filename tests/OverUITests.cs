using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class OverUITests
{
	/// <summary>A won round on map 1, level 1, with the level mode's saved progress as given.</summary>
	static Scene WinLevel1 (int hits = 8, int unlocked = 1, int savedStars = 0, GameMode mode = GameMode.LevelMode)
	{
		Scene scene = Scene.Build ();
		GameR.mapManager.curMapIndex = 1;
		// PlayerPrefs persist between tests, so the unlocked level and saved stars for map 1
		// (stored under 0) are reset here.
		GameR.modeManager.setLevelModeLevel (0, unlocked);
		GameR.modeManager.setStars (GameMode.LevelMode, 0, 1, savedStars);
		scene.PlayRound (mode: mode, hits: hits);
		return scene;
	}

	static int StarsShown (Scene scene)
	{
		return Array.FindAll (scene.over.stars, star => star.activeSelf).Length;
	}

	/// <summary>The lines that Debug.Log printed while the action ran.</summary>
	internal static string[] Log (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void WonRoundShowsTheResultsStarsRewardAndUnlocksTheNextLevel ()
	{
		// rateCount is shared player state, so it is reset here to keep the rate-prompt
		// expectation below from depending on earlier tests.
		PlayerRManager.player.rateCount = 0;
		// Coins are read first because they carry over from earlier tests; the win is expected to
		// add exactly 100.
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
		// The time is 32 because playTime is taken at the start of the round, and PlayRound's 30 s
		// plus these 2 s pass before it is shown; 5, 2 and 100 are PlayRound's default kills,
		// headshots and reward.
		Assert.Equal (new[] { "YOU WIN!", "5", "2", "32", "100", "L1" }, new[] { over.result.text, over.kills.text, over.headShots.text, over.time.text, over.reward.text, over.level.text });
		Assert.Equal (coins + 100, PlayerRManager.player.coins);
		Assert.True (over.nextLevelBtn.activeSelf);
		Assert.Equal (2, GameR.modeManager.getLevelModeLevel (0));
		Assert.Equal (2, LevelModeManager.curSelectLevel);
		Assert.True (scene.rate.qRate.activeSelf);
		Assert.True (scene.sound.winSound.isPlaying);
		// At 2 s no star is shown yet; each further second is expected to show one more.
		for (int stars = 1; stars <= 3; stars ++) {
			Assert.Equal (stars - 1, StarsShown (scene));
			scene.Frames (1);
		}
		Assert.Equal (3, StarsShown (scene));
	}

	[Theory]
	[InlineData (1, "TIME UP")]
	[InlineData (0, "YOU FAIL")]
	public void LostRoundOffersAContinueThenShowsTheLoss (int reason, string text)
	{
		Scene scene = Scene.Build ();
		scene.PlayRound (win: false, reason: reason);
		Assert.Equal (text, scene.over.resultWait.text);
		scene.Frames (2);
		Assert.True (scene.continueUI.qContinue.activeSelf);
		Assert.False (scene.over.qOver.activeSelf);

		scene.Click ("ContinueUI/Decline");
		Assert.False (scene.continueUI.qContinue.activeSelf);
		Assert.True (scene.over.qOver.activeSelf);
		Assert.Equal (text, scene.over.result.text);
		// Reason 1 (time ran out) is expected in red and any other loss in gray.
		Assert.Equal (reason == 1 ? Color.red : Color.gray, scene.over.result.color);
		Assert.False (scene.over.nextLevelBtn.activeSelf);
		Assert.True (scene.sound.lostSound.isPlaying);
	}

	[Theory]
	[InlineData ("RestartBtn", GameMode.LevelMode, 1)]
	[InlineData ("NextLevelBtn", GameMode.LevelMode, 2)]
	[InlineData ("RestartBtn", GameMode.ZombieMode, 1)]
	public void RestartAndNextLevelOpenThePreRoundScreenAtFullHealth (string button, GameMode mode, int level)
	{
		Scene scene = WinLevel1 (mode: mode);
		scene.Frames (2);
		// Health is lowered first so the expected 100 proves it was restored.
		PlayerRManager.player.blood = 20;
		scene.Click ("OverUI/" + button);
		// A zombie round keeps its level in ZombieQModeManager; NextLevelBtn after winning level 1
		// expects level 2.
		Assert.Equal (level, mode == GameMode.ZombieMode ? ZombieQModeManager.curSelectLevel : LevelModeManager.curSelectLevel);
		Assert.Equal (100, PlayerRManager.player.blood);
		Assert.False (scene.over.qOver.activeSelf);
		Assert.False (Ads.ads.bannerShown);
		Assert.True (scene.freeMOrG.qFreeMOrG.activeSelf);
	}

	[Fact]
	public void MenuLoadsTheMenuSceneBehindTheLoadingBarAndIgnoresButtons ()
	{
		Scene scene = WinLevel1 ();
		// Five seconds is enough for all three stars, so the 0 expected after Menu shows they were
		// hidden.
		scene.Frames (5);
		// The banner is hidden first so that a visible banner afterward must come from the Menu
		// click.
		Ads.ads.hideBanner ();
		int visits = GameR.gameManager.ydCount;
		scene.Click ("OverUI/MenuBtn");
		Assert.True (Ads.ads.bannerShown);
		Assert.Equal (0, StarsShown (scene));
		Assert.Equal (visits + 1, GameR.gameManager.ydCount);
		Assert.Equal (GameState.PROGRESS, GameR.gameState);
		Assert.True (scene.over.slider.gameObject.activeSelf);

		// While the state is PROGRESS, these clicks are expected to change nothing: ydCount stays
		// the same and the results panel stays open.
		scene.Click ("OverUI/MenuBtn");
		scene.Click ("OverUI/RestartBtn");
		Assert.Equal (visits + 1, GameR.gameManager.ydCount);
		Assert.True (scene.over.qOver.activeSelf);

		scene.Frames (0.5f);
		Assert.Equal (1, scene.over.slider.value);
		Assert.False (GameR.async.allowSceneActivation);
		scene.Frames (0.5f);
		Assert.True (GameR.async.isDone);
	}

	[Fact]
	public void RateShareAndMoreGamesReachThePlatform ()
	{
		Scene scene = WinLevel1 ();
		scene.Frames (2);
		Assert.Equal (new[] { "RateGame", "ShareOther", "OpenDownload com.sniper.spgw" }, Log (() => {
			scene.Click ("OverUI/RateBtn");
			scene.Click ("OverUI/ShareBtn");
			scene.Click ("OverUI/Game1");
		}));
	}

	[Fact]
	public void RankShowsTheModesLeaderboardForTheMap ()
	{
		Scene scene = WinLevel1 ();
		scene.Frames (2);
		Assert.Equal (new[] { "ShowLeaderboardsRequested 2 1" }, Log (() => scene.Click ("OverUI/RankBtn")));

		// Map 2's saved competitive wins are loaded before the round, so the expected score is
		// that count plus the one win this round adds.
		GameR.mapManager.curMapIndex = 2;
		PlayerRManager.player.getCTJ (2);
		int wins = PlayerRManager.player.CWin;
		scene.PlayRound (mode: GameMode.CompetitiveMode);
		scene.Frames (2);
		Assert.Equal (new[] { "ShowLeaderboardsRequested " + (wins + 1) + " 6" }, Log (() => scene.Click ("OverUI/RankBtn")));
	}

	[Fact]
	public void FreeCoinsReachTheAdOffer ()
	{
		Scene scene = WinLevel1 ();
		scene.Frames (2);
		Assert.Equal (new[] { "GetFreeCoint -1: no rewarded ad here, no coins granted" }, Log (() => scene.Click ("OverUI/GetFreeCoinsBtn")));
	}

	[Theory]
	[InlineData (8, 3)]
	[InlineData (6, 2)]
	[InlineData (5, 1)]
	[InlineData (0, 3)]
	public void StarsFollowTheHitRatioAndZeroHitsGiveThree (int hits, int stars)
	{
		// With 10 shots, 8, 6 and 5 hits give 3, 2 and 1 stars, and 0 hits gives 3; ten seconds
		// lets every star appear, and the saved stars must match the ones shown.
		Scene scene = WinLevel1 (hits: hits);
		scene.Frames (10);
		Assert.Equal (stars, StarsShown (scene));
		Assert.Equal (stars, GameR.modeManager.getStars (GameMode.LevelMode, 0, 1));
	}

	[Fact]
	public void ReplayingAnEarlierLevelLowersNeitherTheStarsNorTheUnlockedLevel ()
	{
		// A 1-star win on level 1 with 3 stars saved and level 3 unlocked must lower neither
		// value.
		WinLevel1 (hits: 5, unlocked: 3, savedStars: 3).Frames (2);
		Assert.Equal (3, GameR.modeManager.getStars (GameMode.LevelMode, 0, 1));
		Assert.Equal (3, GameR.modeManager.getLevelModeLevel (0));
	}

	[Fact]
	public void OwnedGearWearsAndItsStockIsUsedAtZero ()
	{
		PropR armor = GameR.propManager.getCurSelectedArmor ();
		PropR gloves = GameR.propManager.getCurSelectedGloves ();
		// Armor with stock 2 and wear 1 is expected to end at wear 0 and stock 1; gloves with no
		// stock keep their wear of 3 and their stock of 0.
		armor.setCount (2, false);
		armor.setDamage (1, false);
		gloves.setCount (0, false);
		gloves.setDamage (3, false);
		WinLevel1 ().Frames (2);
		Assert.Equal (0, armor.getDamage ());
		Assert.Equal (1, armor.getCount ());
		Assert.Equal (3, gloves.getDamage ());
		Assert.Equal (0, gloves.getCount ());
	}
}
