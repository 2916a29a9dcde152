using UnityEngine;

/// <summary>The screen shown before the next round.</summary>
public class FreeMOrGUI : MonoBehaviour
{
	public GameObject qFreeMOrG;

	public static FreeMOrGUI freeMOrGUIScript;

	void Start ()
	{
		freeMOrGUIScript = this;
	}

	public void ShowFreeMOrG (bool show, int arg1, int arg2)
	{
		qFreeMOrG.SetActive (show);
	}
}
