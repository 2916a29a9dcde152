using UnityEngine;

/// <summary>
/// The script on each button: NGUI's click records the button's name, which the screen's handler
/// then reads.
/// </summary>
public class BtnClick : MonoBehaviour
{
	public static string btnname;

	void OnClick ()
	{
		btnname = gameObject.name;
	}
}
