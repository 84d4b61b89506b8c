/*
 * Lets the player drag a 2D object with the mouse and raises down, move and up events for other
 * code to hook. On press the gap between the object and the cursor's world point is stored, and
 * while dragging the object follows the cursor by that gap. Objects named BreadLeft and BreadRight
 * slide only vertically, Cheese slides only horizontally and drives its particles and the mixing
 * flag, and anything else moves freely. Moves happen only while IsDragWork is true and the mouse
 * has moved.
 */
using UnityEngine;
using System;


/// <summary>
/// Unity calls the OnMouse callbacks only on objects that have a collider, so the collider is added
/// automatically.
/// </summary>
[RequireComponent (typeof(BoxCollider2D))]
public class SimpleDrag : MonoBehaviour{

		private Vector3 screenPoint;
		private Vector3 offset;
		
		Camera camera;
		/// <summary>
		/// When false, the object stays still, but the down, move and up events still fire.
		/// </summary>
		public bool IsDragWork = true;

		public event Action ActionDownEvent;
		public event Action ActionMoveEvent;
		public event Action ActionUpEvent;

		/// <summary>
		/// Last screen position that moved the object, so frames where the held mouse is still do
		/// nothing.
		/// </summary>
		Vector3 currentPosition;
		void OnMouseDown()
		{
			// Keeps the grab point fixed: with the object at (1,0) and the cursor at (0.4,0),
			// offset is (0.6,0).
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		
			Cursor.visible = true;

			if (ActionDownEvent != null) {
				ActionDownEvent ();
		}
		}
		
		void OnMouseDrag()
		{
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			// Free-moving objects are placed at z = 4.
			Vector3 endPosition = new Vector3(curPosition.x, curPosition.y, 4);


			// Raised on every drag frame, before the IsDragWork and movement checks.
			if (ActionMoveEvent != null) {
				ActionMoveEvent ();
			}
			
			if (IsDragWork == true && currentPosition != Input.mousePosition) {
				currentPosition = Input.mousePosition;
				
				if (gameObject.name == "BreadLeft" || gameObject.name == "BreadRight") {

				privadexExampleManagergrcsSliceCuttingManager.sharedManager.handHintParent.transform.Find ("BreadHint").gameObject.SetActive (false);


				Vector3 endPositionBread = new Vector3 ();




				if (gameObject.name == "BreadLeft") {
					// Bread x is pinned and only y moves: a drag to y = 0.6 clamps to 0.25, and z
					// stays 0.
					endPositionBread.x = -0.72f;
					endPositionBread.y = Mathf.Clamp (endPosition.y, -0.50f, 0.25f);
				} else if (gameObject.name == "BreadRight") {
					endPositionBread.x = 1.0f;
					endPositionBread.y = Mathf.Clamp (endPosition.y, -0.30f, 0.25f);
				}


				transform.position = endPositionBread;
				}
				else if (gameObject.name == "Cheese"){
					Vector3 endPositionCheese = new Vector3 ();


					// Set on localPosition, so these limits are relative to the parent; y is
					// pinned.
					endPositionCheese.x = Mathf.Clamp(endPosition.x, -0.83f, 0.18f);
					endPositionCheese.y = -0.07f;

					GameManager.Instance.isMaterialMixingPlaying = true;

					transform.localPosition = endPositionCheese;

					// Restarting only when stopped keeps the particles from restarting on each
					// drag frame.
					if (gameObject.transform.parent.transform.Find ("CheeseParticles").GetComponent<ParticleSystem> ().isStopped) {

						gameObject.transform.parent.transform.Find ("CheeseParticles").GetComponent<ParticleSystem> ().Play ();
						
					}
				}
				else {
					transform.position = endPosition;

				}
			}			
		}
		
		void OnMouseUp()
		{
			Cursor.visible = true;

			if (ActionUpEvent != null) {
				ActionUpEvent ();
			}
			if (IsDragWork == true) {

				if (gameObject.name == "GraterBlack" || gameObject.name == "GraterUnicorn" || gameObject.name == "GraterMermaid" || gameObject.name == "GraterRainbow") {
				}
				else if (gameObject.name == "Cheese") {
					// Releasing the cheese undoes what dragging it set: particles stop and the
					// mixing flag clears.
					gameObject.transform.parent.transform.Find ("CheeseParticles").GetComponent<ParticleSystem> ().Stop ();
					GameManager.Instance.isMaterialMixingPlaying = false;
				}

			}
		}
		
	
		

}
