/*
 * Holds the win and loss sounds and publishes itself through gameSoundResPlay once Start runs.
 */
using UnityEngine;

/// <summary>The round's sound player.</summary>
public class GamePlayR : MonoBehaviour
{
	public AudioSource winSound;
	public AudioSource lostSound;

	public static GamePlayR gameSoundResPlay;

	void Start ()
	{
		gameSoundResPlay = this;
	}

	public void PlayWin ()
	{
		winSound.Play ();
	}

	public void PlayLost ()
	{
		lostSound.Play ();
	}
}
