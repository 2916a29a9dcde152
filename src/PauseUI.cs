/*
 * Runs the in-round pause menu. ShowQPause asks GameManager.GamePause to call ShowPauseDeleay,
 * which freezes time, remembers the game state, loads the sensitivity and smoothing values into
 * their sliders, and plays the panel's scale tween. Resume restores time, saves the settings and
 * returns to the remembered state. Exit loads the menu scene the same way OverUI does.
 */
using System;
using UnityEngine;
using System.Collections;

public class PauseUI : MonoBehaviour
{

	public static string LScene="UI2";
	public GameObject qPause;

	/// <summary>
	/// Game state before the pause, put back on Resume.
	/// </summary>
	GameState preState;

	public UISlider sensitivity;
	public UISlider smoothSpeedSlider;
	public UILabel sensitivityValue;
	public UILabel smoothSpeedLabel;
	public TweenScale ts;

	public static PauseUI pauseUIScript;
	public UISlider slider;


	// Use this for initialization
	void Start ()
	{
		pauseUIScript = this;
		qPause.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ShowPauseDeleay ()
	{
		// Freezing time also freezes Invoke timers, which is why both exit paths set the scale
		// back to 1.
		Time.timeScale = 0;

		preState = GameR.gameState;
		GameR.SetGameState (GameState.PAUSE);

		// The slider holds the setting as value × 0.5 − 0.1, the inverse of SensitivityChange.
		// Example: 1.0 shows as 0.4, and a slider from 0 to 1 covers 0.2 to 2.2.
		sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
		sensitivityValue.text = "" + GameR.sensitivityValue;
		
		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
		smoothSpeedLabel.text = "" + GameR.smoothSpeed;
		
		qPause.SetActive (true);
		slider.gameObject.SetActive (false);
		ts.ResetToBeginning ();
		ts.PlayForward ();
	}

	public void ShowQPause() {
		Ads.ads.displayBanner ();
		GameManager.GamePause (ShowPauseDeleay);
	}
	
	public void SensitivityChange ()
	{
		// Converts the slider back as (value + 0.1) × 2. Example: 0.4 gives 1.0. The value is only
		// saved through SetSensitivityValue on Resume.
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2;
		sensitivityValue.text = GameR.sensitivityValue.ToString ("0.00");
	}

	public void SmoothSpeedChange ()
	{
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2;
		smoothSpeedLabel.text = GameR.smoothSpeed.ToString ("0.00");
	}
	
	public void PauseBtnResponse ()
	{
		if (GameR.gameState == GameState.PROGRESS) {
			return;
		}

		string btnname = BtnClick.btnname;
		if ("Resume".Equals (btnname)) {
			Time.timeScale = 1;
			Ads.ads.hideBanner ();
			qPause.SetActive (false);
			// Saves the values changed by the sliders during the pause.
			GameR.SetSensitivityValue(GameR.sensitivityValue);
			GameR.SetSmoothSpeed (GameR.smoothSpeed);
			GameR.SetGameState (preState);
			PlayUI.playUIScript.ShowPlay (true);

		} else if ("Exit".Equals (btnname)) {
			Ads.ads.displayBanner ();
			StartCoroutine (loadScene ());
			ShowProgressUI ();
			// Restores normal time so that OnGUI's 0.1-second Invoke of CompleteSlider can fire
			// and the menu scene can activate.
			Time.timeScale = 1;
			GameR.gameManager.AddYDCount();
		} else if ("GetFreeCoinsBtn".Equals (btnname)) {
			GameManager.GetFreeCoint(-1);
		}
	} 
	
	private IEnumerator loadScene() {
		GameR.async = Application.LoadLevelAsync (LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}
	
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
	
	public void ShowProgressUI() {
		GameR.SetGameState (GameState.PROGRESS);
		slider.gameObject.SetActive (true);
	}
}
