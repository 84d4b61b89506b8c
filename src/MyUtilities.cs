/*
 * Static helpers for splitting a scale into steps and picking random positions.
 */
using UnityEngine;

public class MyUtilities
{
	
	
	/// <summary>
	/// Divides each axis by the count, e.g. (1,2,0) over 4 gives (0.25,0.5,0); a count of 0 yields
	/// infinity or NaN.
	/// </summary>
	public static Vector3 GetScalingFactor (int wanterClick, Vector3 targetScale)
	{
		
		return new Vector3 {
			x = targetScale.x / wanterClick,
			y = targetScale.y / wanterClick,
			z = targetScale.z / wanterClick
		};
		
	}
	
	public static Vector3 GetRandomPosition (float minX, float maxX, float minY, float maxY ){

		float _x = Random.Range (minX, maxX);
		float _y = Random.Range (minY, maxY);
		
		// z is left at 0.
		return new Vector3 {
			x = _x,
			y = _y
		};
	}


}
