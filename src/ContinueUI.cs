using UnityEngine;

/// <summary>The continue offer after a lost round; declining it goes on to the results.</summary>
public class ContinueUI : MonoBehaviour
{
	public GameObject qContinue;

	public static ContinueUI continueUIScript;

	void Start ()
	{
		continueUIScript = this;
	}

	public void ShowContinue (bool show)
	{
		qContinue.SetActive (show);
	}

	public void ResponseContinueBtn ()
	{
		ShowContinue (false);
		OverUI.overUIScript.ShowOverWait ();
	}
}
