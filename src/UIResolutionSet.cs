using UnityEngine;

/// <summary>
/// Fits values laid out for a 1280 x 800 (1.6) screen to the current screen's shape.
/// </summary>
public class UIResolutionSet
{
	const float designAspect = 1280f / 800f;

	public static float newPosX (float x)
	{
		return newScaleValue (x);
	}

	public static float newScaleValue (float value)
	{
		return value * Screen.width / Screen.height / designAspect;
	}
}
