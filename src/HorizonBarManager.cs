/*
 * Moves a bar between in and out positions on y or x over half a second, tweening the anchored
 * position for UI Image objects and the local position otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HorizonBarManager : MonoBehaviour
{



	/// <summary>
	/// Targets are anchored positions when an Image is attached and local positions otherwise, so
	/// their units depend on the case.
	/// </summary>
	public float barInY, barOutY, barInX, barOutX;

	public void SetIn ()
	{
		// An attached Image marks the object as UI, so the RectTransform anchor moves instead of
		// the transform.
		if (this.gameObject.GetComponent<Image> ()) {
			Debug.Log ("SetIn");
			this.gameObject.transform.GetComponent<RectTransform> ().DOAnchorPosY (barInY, 0.5f);
		} else {
			this.gameObject.transform.DOLocalMoveY (barInY, 0.5f);
		}
	}

	public void SetOut ()
	{
		if (this.gameObject.GetComponent<Image> ()) {
			this.gameObject.transform.GetComponent<RectTransform> ().DOAnchorPosY (barOutY, 0.5f);
		} else {
			this.gameObject.transform.DOLocalMoveY (barOutY, 0.5f);
		}
	}

	public void SetInX ()
	{
		if (this.gameObject.GetComponent<Image> ()) {
			Debug.Log ("SetIn");
			this.gameObject.transform.GetComponent<RectTransform> ().DOAnchorPosX (barInX, 0.5f);
		} else {
			this.gameObject.transform.DOLocalMoveX (barInX, 0.5f);
		}
	}

	public void SetOutX ()
	{
		if (this.gameObject.GetComponent<Image> ()) {
			this.gameObject.transform.GetComponent<RectTransform> ().DOAnchorPosX (barOutX, 0.5f);
		} else {
			this.gameObject.transform.DOLocalMoveX (barOutX, 0.5f);
		}
	}
}
