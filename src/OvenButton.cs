/*
 * Each frame eases rotation about z toward the mouse pointer, blending by speed times the frame
 * time.
 */
using UnityEngine;

public class OvenButton : MonoBehaviour
{
	float speed = 5;

	void Update ()
	{
		Vector3 dir = Camera.main.ScreenToWorldPoint (Input.mousePosition) - transform.position;
		float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		Quaternion newRotation = Quaternion.AngleAxis (angle, Vector3.forward);
		transform.rotation = Quaternion.Slerp (transform.rotation, newRotation, speed * Time.deltaTime);
	}

}
