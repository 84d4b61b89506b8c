/*
 * Turns this object about z each frame so its x axis points toward the mouse, comparing both
 * positions in viewport coordinates.
 */
using UnityEngine;

public class FollowEyes : MonoBehaviour
{
	
	
	// Update is called once per frame
	void Update ()
	{
		Vector2 v = Camera.main.WorldToViewportPoint (transform.position);
		Vector2 mousePos = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		float angle = AngleBetweenTwoPoints (mousePos, v);
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
	}
	
	float AngleBetweenTwoPoints (Vector3 a, Vector3 b)
	{
		// Atan2 of the offset from b to a gives degrees from the positive x axis, so a straight
		// above b gives 90.
		return Mathf.Atan2 (a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
	}
}
