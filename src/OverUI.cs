/*
 * Runs the end-of-round screen. ShowGameOver shows a short win, time-up or fail banner and two
 * seconds later moves on to ShowOverWait after a win or to the continue screen after a loss.
 * ShowOverWait unlocks the next level, wears down the selected armor and gloves, and calls
 * ShowQOver. ShowQOver fills the result labels for the current mode, pays out coins, schedules the
 * star reveals from the hit ratio and moves the mode's selected level forward. Buttons go through
 * ResponseQOverBtn, and leaving to the menu starts an async load that OnGUI tracks on the slider.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class OverUI : MonoBehaviour
{
	/// <summary>
	/// Scene that loadScene loads when the player leaves to the menu.
	/// </summary>
	public static string LScene="UI2";
	public GameObject qOver;
	public UILabel kills;
	public UILabel headShots;
	public UILabel time;
	public UILabel reward;
	public GameObject levelObj;
	public UILabel level;
	public GameObject nextLevelBtn;


	/// <summary>
	/// Set by ShowGameOver. A value of 1 picks the "TIME UP" texts, and any other value on a loss
	/// picks "YOU FAIL".
	/// </summary>
	private int reason = -1;
	/// <summary>
	/// Cleared at the start of ShowQOver and set by ShowCBtn once the last star has been revealed.
	/// </summary>
	private bool btnEnable = false;

	public UILabel result;
	public UILabel mode;
	public UILabel resultWait;

	/// <summary>
	/// Assigned in Start so other scripts can reach this screen without a reference.
	/// </summary>
	public static OverUI overUIScript;
	
	/// <summary>
	/// Three star objects at indexes 0 to 2, shown by star1, star2 and star3.
	/// </summary>
	public GameObject[] stars;
	
	public GameObject starBg;
	
	public UISlider slider;

	private GameObject go1;
	private GameObject go2;
	private GameObject go3;

	public GameObject[] starsParent;

	// Use this for initialization
	void Start ()
	{
		// The panel starts hidden and only appears through ShowOverDelay.
		qOver.SetActive (false);
		overUIScript = this;
	}
	
	/// <summary>
	/// Hides all three stars so a star from an earlier result never carries over into the next one.
	/// </summary>
	void ClearAllStars() {
		stars [0].SetActive (false);
		stars [1].SetActive (false);
		stars [2].SetActive (false);

	}
	
	/// <summary>
	/// star1 to star3 are called through Invoke by their string names, so renaming them silently
	/// breaks the delayed reveals.
	/// </summary>
	public void star1() {
		stars [0].SetActive (true);
	}
	
	public void star2() {
		stars [1].SetActive (true);
	}
	
	public void star3() {
		stars [2].SetActive (true);
	}

	/// <summary>
	/// Stores the load operation in GameR.async for OnGUI and CompleteSlider. With activation
	/// turned off, the load waits near completion until CompleteSlider allows the switch.
	/// </summary>
	private IEnumerator loadScene() {
		GameR.async = Application.LoadLevelAsync (LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}

	void Update ()
	{

	}

	public void ResponseQOverBtn ()
	{
		// Buttons are ignored while the scene-load progress bar is showing.
		if (GameR.gameState == GameState.PROGRESS) {
			return;
		}

		// The name of the clicked button is read from BtnClick's static field, not from a
		// parameter.
		string btnname = BtnClick.btnname;
		if ("RestartBtn".Equals (btnname)) {
			Ads.ads.hideBanner ();
			PlayerRManager.player.blood = 100;
			qOver.SetActive (false);
			// After a win, ShowQOver has already moved curSelectLevel forward by one, so Restart
			// steps it back to replay the same level. Example: winning level 3 leaves the counter
			// at 4, and Restart sets it back to 3. Competitive mode has no level counter.
			if (GameR.gameManager.bWin) {
				switch (GameR.modeManager.curMode) {
				case GameMode.BreakBomb:
					BreakBombModeManager.curSelectLevel -= 1;
					break;
				case GameMode.HostageRescue:
					HostageRescueModeManager.curSelectLevel -= 1;
					break;	
				case GameMode.CompetitiveMode:
					break;	
				case GameMode.LevelMode:
					LevelModeManager.curSelectLevel -= 1;
					break;	
				case GameMode.ZombieMode:
					ZombieQModeManager.curSelectLevel -= 1;
					break;
				}
			}
			// Restart and Next Level both reopen this same screen. They differ only in whether the
			// level counter was rolled back, so Next Level plays the level that was already
			// advanced.
			FreeMOrGUI.freeMOrGUIScript.ShowFreeMOrG (true, -1, -1);
		} else if ("MenuBtn".Equals (btnname)) {
			// Menu clears the stars, starts the load and switches to PROGRESS, which blocks any
			// further button presses.
			Ads.ads.displayBanner ();
			ClearAllStars ();
			GameR.gameManager.AddYDCount();
			StartCoroutine (loadScene ());
			ShowProgressUI ();
		} else if ("NextLevelBtn".Equals (btnname)) {
			Ads.ads.hideBanner ();
			PlayerRManager.player.blood = 100;
			qOver.SetActive (false);
			FreeMOrGUI.freeMOrGUIScript.ShowFreeMOrG (true, -1, -1);
		} else if ("RateBtn".Equals (btnname)) {
			U3dCall.RateGame ();
		} else if ("ShareBtn".Equals (btnname)) {
			U3dCall.ShareOther ();
		} else if ("RankBtn".Equals (btnname)) {
			// The leaderboard id is worked out from the map index: the map index itself for level
			// mode, 4 plus it for competitive, and 8 plus it for bomb and hostage. Example: map 2
			// gives 2, 6 and 10. The stored level looked up uses the index minus one.
			switch (GameR.modeManager.curMode) {
			case GameMode.BreakBomb:
				U3dCall.ShowLeaderboardsRequested (GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex-1), 8 + GameR.mapManager.curMapIndex);
				break;
			case GameMode.CompetitiveMode:
				PlayerR player = PlayerRManager.player;
				// Loads this map's competitive stats so that player.CWin holds the matching win
				// count.
				player.getCTJ (GameR.mapManager.curMapIndex);
				U3dCall.ShowLeaderboardsRequested (player.CWin, 4 + GameR.mapManager.curMapIndex);	
				break;
			case GameMode.HostageRescue:
				U3dCall.ShowLeaderboardsRequested (GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex-1), 8 + GameR.mapManager.curMapIndex);
				break;	
			case GameMode.LevelMode:
				U3dCall.ShowLeaderboardsRequested (GameR.modeManager.getLevelModeLevel (GameR.mapManager.curMapIndex-1), GameR.mapManager.curMapIndex);
				break;	
			}
		} else if ("Game1".Equals (btnname)) {
			U3dCall.OpenDownload ("com.sniper.spgw");
		} else if ("GetFreeCoinsBtn".Equals (btnname)) {
			GameManager.GetFreeCoint(-1);
		}
	}
	
	/// <summary>
	/// Shows the panel and maybe the rate prompt. After a win it is handed to GameManager.GameOver
	/// as a callback instead of being called directly.
	/// </summary>
	private void ShowOverDelay ()
	{
		qOver.SetActive (true);
		
		ShowRateDelay ();
	}

	/// <summary>
	/// Fills the result panel for the current mode, credits coins and stars, and moves the level
	/// counter forward after a win. It must run after ShowOverWait's unlock check, because that
	/// check compares against the counter before it is moved forward.
	/// </summary>
	private void ShowQOver ()
	{
		QDT.qdt.ShowResult(false, false);

		btnEnable = false;
		
		ClearAllStars ();

		// Hides the progress bar, which only appears once the player leaves to the menu.
		slider.gameObject.SetActive (false);


		if (GameR.gameManager.bWin) {
			GamePlayR.gameSoundResPlay.PlayWin ();
			starBg.SetActive (true);
		} else {
			GamePlayR.gameSoundResPlay.PlayLost ();
			starBg.SetActive (false);
		}

		PlayerR player = null;
		//更改玩家的金币值
		switch (GameR.modeManager.curMode) {
		// These three modes share GangsterQModeManager's counters, and each one writes its own
		// stats through setCTJ, setSTJ or setKTJ.
		case GameMode.CompetitiveMode:
		case GameMode.SniperMode:
		case GameMode.KnifeMode:
			//更改玩家的击杀数
			PlayerRManager.player.AddKillCount (GangsterQModeManager.killedCount);//更改玩家的击杀数
			kills.text = "" + GangsterQModeManager.killedCount;
			headShots.text = "" + GangsterQModeManager.headshots;
			// Shows whole seconds since the round started, with the fraction dropped. Example:
			// Time.time 125.8 and playTime 40.2 show 85.
			time.text = "" + (int)(Time.time - GangsterQModeManager.playTime);
			int rewardC = GameManagerR.rewardCoins;
			if (GameR.modeManager.curMode == GameMode.CompetitiveMode) {
				reward.text = "" + rewardC;
				//更改排行数据源
				PlayerRManager.player.setCTJ (GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			}else if(GameR.modeManager.curMode==GameMode.SniperMode){
				reward.text = "" + rewardC;
				PlayerRManager.player.setSTJ (GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			}else if(GameR.modeManager.curMode==GameMode.KnifeMode){
				reward.text = "" + rewardC;
				PlayerRManager.player.setKTJ (GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
			}

			levelObj.SetActive (false);
			PlayerRManager.player.setCoins (PlayerRManager.player.coins + rewardC);
			if (GameR.gameManager.bWin) {
				player = PlayerRManager.player;
				// The hit ratio sets the stars: above 0.7 gives three, above 0.5 gives two, and
				// anything else gives one. Stars appear one per second and ShowCBtn follows one
				// second after the last. Example: 8 hits from 10 shots is 0.8, giving stars at 1,
				// 2 and 3 seconds and the button at 4. With zero shots, 0/0 is NaN, every
				// comparison fails, and one star is given.
				float hit = (float)player.shoothited / player.shootCount;
				if (hit > 0.7) {
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("star3", 3.0f);
					this.Invoke ("ShowCBtn", 4.0f);
				} else if (hit <= 0.7 && hit > 0.5) {
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("ShowCBtn", 3.0f);
				} else {
					this.Invoke ("star1", 1.0f);
					this.Invoke ("ShowCBtn", 2.0f);
				}
			} else {
				this.Invoke ("ShowCBtn", 1.0f);
			}
			break;
		// Zombie mode does not add to the player's kill total, and its label uses the "L:" prefix.
		case GameMode.ZombieMode:
			kills.text = "" + ZombieQModeManager.killedCount;
			headShots.text = "" + ZombieQModeManager.headshots;
			time.text = "" + (int)(Time.time - ZombieQModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			levelObj.SetActive (true);
			player = PlayerRManager.player;
			player.setCoins (player.coins + GameManagerR.rewardCoins);
			level.text = "L:" + ZombieQModeManager.curSelectLevel;
			if (GameR.gameManager.bWin) {
				float hit = (float)player.shoothited / player.shootCount;
				Debug.Log (player.shoothited);
				Debug.Log (player.shootCount);
				int sc = 0;
				Debug.Log ("score:" + hit);
				if (hit > 0.7) {
					sc = 3;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("star3", 3.0f);
					this.Invoke ("ShowCBtn", 4.0f);
				} else if (hit <= 0.7 && hit > 0.5) {
					sc = 2;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("ShowCBtn", 3.0f);
				} else {
					sc = 1;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("ShowCBtn", 2.0f);
				}

				// The star record for this map (index minus one) and level is only overwritten
				// when the new count is higher.
				int rscore = GameR.modeManager.getStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, ZombieQModeManager.curSelectLevel);
				if (sc > rscore) {
					GameR.modeManager.setStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, ZombieQModeManager.curSelectLevel, sc);
				}

				// Moving forward makes Next Level start the following level. The Restart handler
				// undoes this.
				ZombieQModeManager.curSelectLevel ++;
			} else {
				this.Invoke ("ShowCBtn", 1.0f);
			}
			break;
		// Elite mode has no stars or level label, and its button is enabled after one second
		// whatever the outcome.
		case GameMode.EliteMode:
			kills.text = "" + EliteQModeManager.killedCount;
			headShots.text = "" + EliteQModeManager.headshots;
			time.text = "" + (int)(Time.time - EliteQModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			levelObj.SetActive (false);
			
			PlayerRManager.player.setCoins (PlayerRManager.player.coins + GameManagerR.rewardCoins);
			PlayerRManager.player.setETJ (GameR.gameManager.bWin, EliteQModeManager.killedCount, EliteQModeManager.headshots);
			this.Invoke ("ShowCBtn", 1.0f);

			
			break;
		case GameMode.BreakBomb:
			//更改玩家的击杀数
			PlayerRManager.player.AddKillCount (BreakBombModeManager.killedCount);//更改玩家的击杀数
			kills.text = "" + BreakBombModeManager.killedCount;
			headShots.text = "" + BreakBombModeManager.headshots;
			time.text = "" + (int)(Time.time - BreakBombModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			levelObj.SetActive (true);
			player = PlayerRManager.player;
			player.setCoins (player.coins + GameManagerR.rewardCoins);
			level.text = "L" + BreakBombModeManager.curSelectLevel;
			if (GameR.gameManager.bWin) {
				float hit = (float)player.shoothited / player.shootCount;
				Debug.Log (player.shoothited);
				Debug.Log (player.shootCount);
				int sc = 0;
				Debug.Log ("score:" + hit);
				// In this mode and in level and hostage modes, zero hits counts as three stars.
				// That puts the 0/0 NaN case here, unlike the branch shared by competitive, sniper
				// and knife.
				if (hit > 0.7 || player.shoothited == 0) {
					sc = 3;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("star3", 3.0f);
					this.Invoke ("ShowCBtn", 4.0f);
				} else if (hit <= 0.7 && hit > 0.5) {
					sc = 2;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("ShowCBtn", 3.0f);
				} else {
					sc = 1;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("ShowCBtn", 2.0f);
				}

				int rscore = GameR.modeManager.getStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel);
				if (sc > rscore) {
					GameR.modeManager.setStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel, sc);
				}

				BreakBombModeManager.curSelectLevel ++;
			} else {
				this.Invoke ("ShowCBtn", 1.0f);
			}
			
			break;
		case GameMode.LevelMode:
			//更改玩家的击杀数
			PlayerRManager.player.AddKillCount (LevelModeManager.killedCount);//更改玩家的击杀数
			kills.text = "" + LevelModeManager.killedCount;
			headShots.text = "" + LevelModeManager.headshots;
			time.text = "" + (int)(Time.time - LevelModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			levelObj.SetActive (true);
			player = PlayerRManager.player;
			player.setCoins (player.coins + GameManagerR.rewardCoins);
			level.text = "L" + LevelModeManager.curSelectLevel;
			if (GameR.gameManager.bWin) {
				float hit = (float)player.shoothited / player.shootCount;
				Debug.Log (player.shoothited);
				Debug.Log (player.shootCount);
				int sc = 0;
				Debug.Log ("score:" + hit);
				if (hit > 0.7 || player.shoothited == 0) {
					sc = 3;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("star3", 3.0f);
					this.Invoke ("ShowCBtn", 4.0f);
				} else if (hit <= 0.7 && hit > 0.5) {
					sc = 2;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("ShowCBtn", 3.0f);
				} else {
					sc = 1;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("ShowCBtn", 2.0f);
				}

				int rscore = GameR.modeManager.getStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, LevelModeManager.curSelectLevel);
				if (sc > rscore) {
					GameR.modeManager.setStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, LevelModeManager.curSelectLevel, sc);
				}

				LevelModeManager.curSelectLevel ++;
			} else {
				this.Invoke ("ShowCBtn", 1.0f);
			}
			
			break;
		case GameMode.HostageRescue:
			//更改玩家的击杀数
			PlayerRManager.player.AddKillCount (HostageRescueModeManager.killedCount);//更改玩家的击杀数
			kills.text = "" + HostageRescueModeManager.killedCount;
			headShots.text = "" + HostageRescueModeManager.headshots;
			time.text = "" + (int)(Time.time - HostageRescueModeManager.playTime);
			reward.text = "" + GameManagerR.rewardCoins;
			levelObj.SetActive (true);
			player = PlayerRManager.player;
			player.setCoins (player.coins + GameManagerR.rewardCoins);
			level.text = "L" + HostageRescueModeManager.curSelectLevel;
			if (GameR.gameManager.bWin) {
				float hit = (float)player.shoothited / player.shootCount;
				Debug.Log (player.shoothited);
				Debug.Log (player.shootCount);
				int sc = 0;
				Debug.Log ("score:" + hit);
				if (hit > 0.7 || player.shoothited == 0) {
					sc = 3;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("star3", 3.0f);
					this.Invoke ("ShowCBtn", 4.0f);
				} else if (hit <= 0.7 && hit > 0.5) {
					sc = 2;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("star2", 2.0f);
					this.Invoke ("ShowCBtn", 3.0f);
				} else {
					sc = 1;
					this.Invoke ("star1", 1.0f);
					this.Invoke ("ShowCBtn", 2.0f);
				}

				int rscore = GameR.modeManager.getStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel);
				if (sc > rscore) {
					GameR.modeManager.setStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel, sc);
				}

				HostageRescueModeManager.curSelectLevel ++;
			} else {
				this.Invoke ("ShowCBtn", 1.0f);
			}
			break;
		}
		// Hides the in-round HUD behind the result panel.
		PlayUI.playUIScript.ShowPlay (false);
	}
	
	private void EnableBtn ()
	{
		btnEnable = true;
	}
	
	/// <summary>
	/// Shows the rating prompt at most three times in total, counted through AddRateCount.
	/// </summary>
	private void ShowRateDelay ()
	{
		//判断是否可以弹出评价界面
		if (PlayerRManager.player.rateCount < 3) {
			PlayRateFps1.playRateScript.ShowPlayRate ();
			PlayerRManager.player.AddRateCount ();
		}
	}
	
	/// <summary>
	/// Entry point when a round ends. rs is stored as reason, and 1 means time ran out.
	/// </summary>
	public void ShowGameOver(int rs)
	{
		
		Ads.ads.displayBanner ();
		reason = rs;
		GameR.SetGameState(GameState.QGAMEOVER);
		PlayUI.playUIScript.ShowPlay (false);
		if (GameR.gameManager.bWin) {
			this.resultWait.text = "YOU WIN!";
		} else if (reason == 1) {
			this.resultWait.text = "TIME UP";
		} else {
			this.resultWait.text = "YOU FAIL";
		}
		resultWait.gameObject.SetActive (true);
		// Invoke runs on scaled time, so both follow-ups wait only while Time.timeScale is above
		// zero.
		if (GameR.gameManager.bWin) {
			this.Invoke ("ShowOverWait", 2.0f);
		} else {
			this.Invoke ("ShowContinue", 2.0f);
		}
	}

	void ShowContinue() {
		resultWait.gameObject.SetActive (false);
		ContinueUI.continueUIScript.ShowContinue (true);
	}

	/// <summary>
	/// Finishes a round: it sets the result text, unlocks progress, wears down equipment, and then
	/// builds the panel through ShowQOver.
	/// </summary>
	public void ShowOverWait()
	{
		
		resultWait.gameObject.SetActive (false);
		
		GameR.SetGameState(GameState.QGAMEOVER);
		if (GameR.gameManager.bWin) {
			result.text = "YOU WIN!";
			result.color = Color.green;
			int curLevel;
			switch (GameR.modeManager.curMode) {
			case GameMode.LevelMode:
				//更改游戏难度和玩家的最佳值
				curLevel = GameR.modeManager.getLevelModeLevel (GameR.mapManager.curMapIndex-1);
				if (LevelModeManager.curSelectLevel >= curLevel) {
					GameR.modeManager.setLevelModeLevel (GameR.mapManager.curMapIndex-1, curLevel + 1);
				}
				levelObj.SetActive (true);
				level.text = "L" + LevelModeManager.curSelectLevel;
				nextLevelBtn.SetActive (true);
				
				break;
			case GameMode.BreakBomb:
				//更改游戏难度和玩家的最佳值
				curLevel = GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex-1);
				if (BreakBombModeManager.curSelectLevel >= curLevel) {
					GameR.modeManager.setBombBreakModeLevel (GameR.mapManager.curMapIndex-1, curLevel + 1);
				}
				levelObj.SetActive (true);
				level.text = "L" + BreakBombModeManager.curSelectLevel;
				nextLevelBtn.SetActive (true);
				break;
			case GameMode.HostageRescue:
				//更改游戏难度和玩家的最佳值
				curLevel = GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex-1);
				if (HostageRescueModeManager.curSelectLevel >= curLevel) {
					GameR.modeManager.setHostageRescueModeLevel (GameR.mapManager.curMapIndex-1, curLevel + 1);
				}
				levelObj.SetActive (true);
				level.text = "L" + HostageRescueModeManager.curSelectLevel;
				nextLevelBtn.SetActive (true);
				break;
			case GameMode.CompetitiveMode:
				levelObj.SetActive (false);
				nextLevelBtn.SetActive (false);
				break;
			case GameMode.ZombieMode:
				// Zombie progress is a single value across all maps, with no map index.
				if (ZombieQModeManager.curSelectLevel >= GameR.modeManager.zombieModeLevel)
					GameR.modeManager.SetZombieModeLevel (ZombieQModeManager.curSelectLevel + 1);
				break;
			default:
				levelObj.SetActive (false);
				nextLevelBtn.SetActive (false);
				break;
			}
		} else {
			if (reason == 1) {
				result.text = "TIME UP";
				result.color = Color.red;
			} else {
				result.text = "YOU FAIL";
				result.color = Color.gray;
			}
			nextLevelBtn.SetActive (false);
		}
		
		// For each owned piece, every finished round lowers its damage value by one. When that
		// value reaches zero, one unit is taken from its count.
		PropR armor = GameR.propManager.getCurSelectedArmor ();
		if (armor.getCount () > 0) {
			armor.setDamage (armor.getDamage () - 1, false);
			if (armor.getDamage () <= 0) {
				armor.setCount (armor.getCount () - 1, false);
			}
			UnityEngine.Debug.Log ("armor.getDamage():" + armor.getDamage ());
		}
		
		PropR gloves = GameR.propManager.getCurSelectedGloves ();
		if (gloves.getCount () > 0) {
			gloves.setDamage (gloves.getDamage () - 1, false);
			if (gloves.getDamage () <= 0) {
				gloves.setCount (gloves.getCount () - 1, false);
			}
			UnityEngine.Debug.Log ("gloves.getDamage():" + gloves.getDamage ());
		}
		
		// Runs after the unlock and wear steps. After a win, the panel is revealed only when
		// GameManager.GameOver calls back; after a loss it is revealed at once.
		ShowQOver ();
		if (GameR.gameManager.bWin) {
			GameManager.GameOver (ShowOverDelay);
		} else {
			ShowOverDelay ();
		}
	}
	
	
	/// <summary>
	/// Called by name through Invoke after the star reveals.
	/// </summary>
	private void ShowCBtn ()
	{
		EnableBtn ();
	}
	
	/// <summary>
	/// While loading, the slider follows the load progress. A load held back from activation stops
	/// at about 0.9, so that value counts as finished and CompleteSlider is scheduled to let the
	/// scene switch. OnGUI can run several times per frame, so the Invoke may be queued more than
	/// once, and each call sets the same flag.
	/// </summary>
	void OnGUI() {
		if (GameR.gameState == GameState.PROGRESS) {
			slider.value = GameR.async.progress;
			if (GameR.async.progress >= 0.9f || GameR.async.isDone) {
				this.Invoke("CompleteSlider", 0.1f);
				slider.value = 1;
			}
			
		}
	}
	
	public void CompleteSlider() {
		GameR.async.allowSceneActivation = true;
	}	
	
	/// <summary>
	/// Called after StartCoroutine, which has already assigned GameR.async at the coroutine's first
	/// step, so OnGUI never polls before the load exists. The PROGRESS state also blocks the button
	/// handlers.
	/// </summary>
	public void ShowProgressUI() {
		GameR.SetGameState (GameState.PROGRESS);
		slider.gameObject.SetActive (true);
	}
}
