using UnityEngine;

/// <summary>The prompt that asks the player to rate the game.</summary>
public class PlayRateFps1 : MonoBehaviour
{
	public GameObject qRate;

	public static PlayRateFps1 playRateScript;

	void Start ()
	{
		playRateScript = this;
	}

	public void ShowPlayRate ()
	{
		qRate.SetActive (true);
	}
}
