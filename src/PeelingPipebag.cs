/*
 * Lets the player drag a tool that stamps a mask prefab wherever it passes over a collider; after
 * totalMask stamps it resets its count and sends nextToolEvent to nextTool. Down, move and up
 * events are raised for listeners.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent (typeof(BoxCollider2D))]
public class PeelingPipebag : MonoBehaviour
{

	private Vector3 offset;
	public bool IsDragWork = true;	
	public GameObject mask, maskParent,hint;
	private int maskingCount;
	public int totalMask;

	[Space (5)]
	public GameObject nextTool;
	public string nextToolEvent;
	public bool isIAmFirst;
	[Space (5)]
	public AudioClip audioClip;

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;


	void OnMouseDown ()
	{
		// The offset keeps the grabbed point under the cursor instead of snapping the object's
		// center to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
		Cursor.visible = true;

		if(ActionDownEvent != null){
			ActionDownEvent();
		}

	}

	Vector3 previousMousePosition = Vector3.zero;
	float errorPrecisionInMouseMoving = 0.1f;
	Vector3 currentMousePosition;


	void OnMouseDrag ()
	{
		Vector3 screenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 tempPos = Camera.main.ScreenToWorldPoint (screenPoint) + offset;
		Vector3 newPosition = new Vector3 (tempPos.x, tempPos.y, 4);


		if(ActionMoveEvent != null){
			ActionMoveEvent();
		}

		if (IsDragWork) {
			if (Input.GetMouseButton (0)) {
				// masking code
				Vector3 pos = gameObject.transform.localPosition;
				Debug.DrawRay (gameObject.transform.localPosition, Vector3.forward, Color.black);

				// pos was set on an earlier drag frame, since the move happens at the end, and a
				// stamp is made only when it differs from the last one seen.
				currentMousePosition = pos;

				if (currentMousePosition != previousMousePosition) {
					Debug.Log ("Mouse is Moving");

					// A zero-direction raycast returns the collider lying under pos, if any.
					RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);

					if (hit != null && hit.collider != null) {
						Vector3 newMaskPosition = new Vector3 (hit.point.x, hit.point.y, 0);
						// create mask
						// hint hide
						if(hint){
							hint.GetComponent<HandHint>().HideSwipeHint();
						}
						GameObject newMask = Instantiate (mask, newMaskPosition, Quaternion.identity) as GameObject;
						// Reaching totalMask calls MaskingCompleted, which sets the count back to
						// zero.
						maskingCount++;
						newMask.transform.SetParent (maskParent.transform);
                        // when masking done
						if (maskingCount == totalMask)
						{
                            Debug.Log("Masking Complted");
							MaskingCompleted();
						}
					}
				} else {
					Debug.Log ("Mouse is Still");
				}

				previousMousePosition = currentMousePosition;
			}

			transform.position = newPosition;
		}
	}

	void OnMouseUp ()
	{
		Cursor.visible = true;

		if(ActionUpEvent != null){
			ActionUpEvent();
		}

	}


	public void InitiateObject(){
		gameObject.transform.DOLocalMove (new Vector3(-1.5f,0f,0f), 0.5f);	
		IsDragWork = true;
	}


	public void MaskingCompleted(){
		maskingCount = 0;
		// go to next sequence
		if (nextTool != null) {
			// SendMessage calls the method named by nextToolEvent on components of nextTool.
			nextTool.SendMessage (nextToolEvent);
		}
	}
}
