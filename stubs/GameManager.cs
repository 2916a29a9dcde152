// Stand-in for the ad SDK's hooks: no interstitial is shown, so each hook calls back at once, and
// there is no rewarded ad to grant free coins.
using System;
using UnityEngine;

public class GameManager
{
	public static void GameOver (Action callback)
	{
		callback ();
	}

	public static void GamePause (Action callback)
	{
		callback ();
	}

	public static void GetFreeCoint (int coins)
	{
		Debug.Log ("GetFreeCoint " + coins + ": no rewarded ad here, no coins granted");
	}
}
