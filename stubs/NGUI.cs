// Stand-in for the NGUI widget kit: the widgets' state only, no drawing and no animation.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class TweenScale : MonoBehaviour
{
	/// <summary>0 at the tween's start, 1 at its end; playing jumps straight to the end.</summary>
	public float tweenFactor;

	public void ResetToBeginning ()
	{
		tweenFactor = 0;
	}

	public void PlayForward ()
	{
		tweenFactor = 1;
	}
}
