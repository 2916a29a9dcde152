// Stand-in for the phone platform's bridge (store, share sheet, leaderboards): no phone here, so
// each call prints what it was asked.
using UnityEngine;

public class U3dCall
{
	public static void RateGame ()
	{
		Debug.Log ("RateGame");
	}

	public static void ShareOther ()
	{
		Debug.Log ("ShareOther");
	}

	public static void OpenDownload (string package)
	{
		Debug.Log ("OpenDownload " + package);
	}

	public static void ShowLeaderboardsRequested (int score, int board)
	{
		Debug.Log ("ShowLeaderboardsRequested " + score + " " + board);
	}
}
