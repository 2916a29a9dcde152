using UnityEngine;

/// <summary>A result panel beside the results screen, shown or hidden by its first argument.</summary>
public class QDT : MonoBehaviour
{
	public GameObject qQDT;

	public static QDT qdt;

	void Start ()
	{
		qdt = this;
	}

	public void ShowResult (bool show, bool arg2)
	{
		qQDT.SetActive (show);
	}
}
