/*
 * Toggles the HUD panel; Start publishes this instance through playUIScript.
 */
using UnityEngine;

/// <summary>The in-round HUD.</summary>
public class PlayUI : MonoBehaviour
{
	public GameObject qPlay;

	public static PlayUI playUIScript;

	void Start ()
	{
		playUIScript = this;
	}

	public void ShowPlay (bool show)
	{
		qPlay.SetActive (show);
	}
}
