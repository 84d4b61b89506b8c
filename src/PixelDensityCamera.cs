/*
 * Sizes the main camera so a unit covers pixelsToUnits pixels: 1080 tall at 100 gives 5.4.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PixelDensityCamera : MonoBehaviour
{
	
	public float pixelsToUnits = 100f;
	

	void Update ()
	{
		Camera.main.orthographicSize = (float)Screen.height / pixelsToUnits / 2f;

	}
    
}
