/*
 * Drives an oven door: Instantiate shows the click hint and enables the collider, and
 * OnClickOpenDoor plays a click, hides the hint, slides the door open, disables the collider and
 * raises opendoorEvent.
 */
using UnityEngine;
using DG.Tweening;

public class OvenManager : MonoBehaviour
{
	public GameObject ovenDoor;
	public GameObject ovenHint;
	public Vector3 posOpenOvenDoor;
	public Vector3 posCloseOvenDoor;

	[HideInInspector]
	public event System.Action opendoorEvent;

	public void OnClickOpenDoor (){
		SoundManager.instance.PlaySingle (SoundManager.instance.click);
		ovenHint.GetComponent<HandHint> ().HideClickHint ();
		ovenDoor.transform.DOLocalMove (posOpenOvenDoor, 0.5f);
		// Turning off the collider stops further open clicks until Instantiate enables it again.
		GetComponent<BoxCollider2D> ().enabled = false;
		if (opendoorEvent != null) {
			opendoorEvent ();
		} else {
			Debug.Log ("Open Door Event is NULL");
		}
	}

	public void OnClickCloseDoor (){
		ovenDoor.transform.DOLocalMove (posCloseOvenDoor, 0.5f);
	}
	public void OpenDoor(){
		ovenDoor.transform.DOLocalMove (posOpenOvenDoor, 0.5f);
	}

	public void Instantiate (){
		ovenHint.GetComponent<HandHint>().ShowClickHint();
		this.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
	}


}
