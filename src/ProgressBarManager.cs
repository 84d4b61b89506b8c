/*
 * Grows a sprite bar from zero width once IsStartProgress is set, lighting star children as the
 * width passes destinyValues thresholds, then stops and fires onCompleteProgressBarEvent. Start
 * and ResetProgressbar record the stopping width and empty the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarManager : MonoBehaviour
{

	public SpriteRenderer progressbar;
	private Vector2 currentScaleProgressbar ;
	private bool isStartProgress;
	private float t;
	public bool IsStartProgress {
		set {
			isStartProgress = value;
		}
	}
	public float timeToReachTarget;

	public float[] destinyValues;
	public float currentWidth;
	public float currentHieght;

	public delegate void OnCompleteProgressBar();
	public OnCompleteProgressBar onCompleteProgressBarEvent;

	void Start ()
	{
		currentScaleProgressbar.x = progressbar.size.x;
		progressbar.size = new Vector2 (0, progressbar.size.y);
	}
	
	void Update ()
	{
		if (isStartProgress) {

			if (progressbar.size.x < currentScaleProgressbar.x) {
				// t climbs from 0 to 1 over timeToReachTarget seconds; at 2 seconds and 60 fps
				// each frame adds about 0.0083.
				t += Time.deltaTime / timeToReachTarget;
				progressbar.size = Vector2.Lerp (new Vector2 (0, currentHieght), new Vector2 (currentWidth, currentHieght), t );

				// destinyValues needs at least three ascending entries; a star turns opaque once
				// the width lies in its range and stays lit.
				if (progressbar.size.x > destinyValues[0] && progressbar.size.x < destinyValues[1]) {
					this.transform.Find ("Star (1)").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				
				} else if (progressbar.size.x > destinyValues[1] && progressbar.size.x < destinyValues[2]) {
					this.transform.Find ("Star (2)").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				
				} else if (progressbar.size.x >= destinyValues[2]) {
					this.transform.Find ("Star (3)").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				
				}

			} else {
		
				isStartProgress = false;
				Debug.Log ("Completed");

				// call back event
				if(onCompleteProgressBarEvent != null){
					onCompleteProgressBarEvent();
				}

			}
		
		

		}
	}

	public void ResetProgressbar(){
		
		this.transform.Find ("Star (1)").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 100f/255f);
		this.transform.Find ("Star (2)").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 100f/255f);
		this.transform.Find ("Star (3)").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 100f/255f);
		// The stopping width becomes the width at reset time; resetting an empty bar makes the
		// next run complete at once.
		currentScaleProgressbar.x = progressbar.size.x;
		progressbar.size = new Vector2 (0, currentHieght);
		t = 0;

	}

}
