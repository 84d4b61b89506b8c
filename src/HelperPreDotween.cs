/*
 * Slides a UI element 1000 units right or left, per isMoveRight, then jumps it back to its
 * anchored position after delay seconds.
 */
using UnityEngine;
using DG.Tweening;

public class HelperPreDotween : MonoBehaviour
{

	public float delay = 1f;
	public float jumpForce = 10f;
	private Vector3 originalPosObj;
	private RectTransform originalPosObjRect;
	public bool isMoveRight;

	void Awake ()
	{
		// Holds the RectTransform itself rather than a copy, so the jump target is the anchored
		// position at the moment MoveFromToOrignalPos runs.
		originalPosObjRect = this.gameObject.GetComponent<RectTransform> ();
	}
	// Use this for initialization
	void Start ()
	{
		if (isMoveRight) {
			this.gameObject.GetComponent<RectTransform> ().DOAnchorPos (new Vector2 (1000f, 0f), 0.01f).SetRelative ();
		} else {
			this.gameObject.GetComponent<RectTransform> ().DOAnchorPos (new Vector2 (-1000f, 0f), 0.01f).SetRelative ();
		}
		MoveFromToOrignalPos ();
	}

	public void MoveFromToOrignalPos ()
	{
		this.gameObject.GetComponent<RectTransform> ().DOJumpAnchorPos (originalPosObjRect.anchoredPosition, 500f, 1, 1f).SetDelay (delay);
	}
}
