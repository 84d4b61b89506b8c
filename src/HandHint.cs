using UnityEngine;
using DG.Tweening;

public class HandHint : MonoBehaviour
{

	public Vector3 swipeHandToPos;
	private Vector3 oldPos;

	// Use this for initialization
	void Start ()
	{
		// World position captured at Start, later fed to a local move.
		oldPos = this.gameObject.transform.position;
	}

	#region CLICK_HINT
	public void ShowClickHint ()
	{
		// Id 1 is shared globally, so this pauses and rewinds any tween tagged 1, not only this
		// hand's.
		DOTween.Pause (1);
		DOTween.Rewind (1, true);
		// hand click fade in
		GameObject handClick = this.gameObject;
		handClick.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 0.25f);
		// hand click start anitmation
		handClick.transform.DOScale (new Vector3 (0.1f, 0.1f, 0.1f), 0.25f).SetRelative ().SetLoops (-1, LoopType.Yoyo).SetId (1);// LoopType.Yoyo casue back current
	}

	public void HideClickHint ()
	{
		GameObject handClick = this.gameObject;
		handClick.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.25f);// hide
		// Pausing leaves the scale wherever the loop stopped; ShowClickHint rewinds it first.
		DOTween.Pause (1);
	}
	#endregion

	#region SWIPE_HINT
	public void ShowSwipeHint ()
	{
		// Rewinding id 2 sends the hand back to where the swipe loop began; the old loop is then
		// killed before a new one starts.
		DOTween.Rewind (2, true);
		DOTween.Kill (2);
		GameObject handSwipe = this.gameObject;
		// hand swipe fade in
		handSwipe.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 0.25f);
		// hand swipe start animation
		handSwipe.transform.DOLocalMove (swipeHandToPos, 0.5f).SetLoops (-1, LoopType.Yoyo).SetId (2);
	}

	public void HideSwipeHint ()
	{
		GameObject handSwipe = this.gameObject;
		handSwipe.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.25f).SetEase (Ease.Linear);// hide
		// The swipe loop with id 2 is killed so it does not fight this move.
		DOTween.Kill (2);
		ResetPosition ();
	}

	void ResetPosition ()
	{
		this.gameObject.transform.DOLocalMove (oldPos, 0.5f);
	}
	#endregion
}
