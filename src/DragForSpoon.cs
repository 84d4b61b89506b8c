/*
 * Lets the player drag a spoon inside a bounded area and plays a bowl material's animation and
 * jelly effect only while the spoon is moving over the bowl. OnMouseDown stores the grab offset,
 * OnMouseDrag moves and clamps the spoon and toggles the effects, and OnMouseUp pauses them again.
 * InitiateObject tweens the spoon into place, turns dragging on and calls the optional
 * initDelegate. Each mouse handler also raises its matching Action event.
 */
using UnityEngine;
using DG.Tweening;
using System;

[RequireComponent(typeof(BoxCollider2D))]
public class DragForSpoon : MonoBehaviour
{
    #region Public_Variables
    /// <summary>
    /// Distance from the mouse's world point to the spoon at press time, so the spoon keeps its
    /// grab point instead of snapping to the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Screen mouse position from the last drag frame that moved the spoon; it is compared to
    /// detect whether the mouse has moved.
    /// </summary>
    private Vector3 currentPosition;
    [HeaderAttribute("Bowl Positions"), SpaceAttribute(5)]
    public GameObject bowlPostionParent;

    /// <summary>
    /// Of these four corners, only bowlBL and bowlTR are read, as the bowl rectangle.
    /// </summary>
    private Transform bowlBL, bowlBR, bowlTR, bowlTL;

    public Transform TR;
    public Transform BL;

    public GameObject[] materialInBowl;
    public Vector3 toolUpBowlPos;
    public string trigger;
    #endregion
    #region Components
    [Space(5)]
    public AudioClip audioClip;
    #endregion
    #region Delegate_Variable
    public InitDelegate initDelegate;
    #endregion
    public bool IsDragWork= true;

    //check any action attached with mouse drag
    public event Action ActionDownEvent, ActionMoveEvent,ActionUpEvent;
    
    /// <summary>
    /// Ensures the animator trigger fires only on the first entry into the bowl.
    /// </summary>
    private bool triggered=true;
    #region Delegates
    public delegate void InitDelegate();
    #endregion

    void Awake()
    {
        // Transform.Find returns null for a missing child, which would make the bowl check in
        // OnMouseDrag throw.
        bowlBL = bowlPostionParent.transform.Find("BL");
        bowlBR = bowlPostionParent.transform.Find("BR");
        bowlTR = bowlPostionParent.transform.Find("TR");
        bowlTL = bowlPostionParent.transform.Find("TL");
    }
    private void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    private void OnMouseDrag()
    {
        var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        var worldPos1 = Camera.main.ScreenToWorldPoint(mousePos) + offset;
        var worldPos2 = new Vector3(worldPos1.x, worldPos1.y, 4f);

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        if (IsDragWork)
        {

            if (currentPosition != Input.mousePosition)
            {
                currentPosition = Input.mousePosition;
                // Uses the spoon's position before this frame's move, so the bowl state lags the
                // cursor by one frame.
                if (gameObject.transform.position.x > bowlBL.transform.position.x
                    && gameObject.transform.position.y > bowlBL.transform.position.y && gameObject.transform.position.x < bowlTR.transform.position.x
                    && gameObject.transform.position.y < bowlTR.transform.position.y)
                {
                    materialInBowl[0].GetComponent<Animator>().speed = 1;
                    materialInBowl[0].GetComponent<_2dxFX_Jelly>().enabled = true;
                    if (triggered)
                    {
                        materialInBowl[0].GetComponent<Animator>().SetTrigger(trigger);
                        triggered = false;
                    }

                }
                else
                {
                    materialInBowl[0].GetComponent<Animator>().speed = 0;
                    materialInBowl[0].GetComponent<_2dxFX_Jelly>().enabled = false;
                }
                // Example: with BL at (-2,-1) and TR at (2,3), a drag to x = 5 is clamped to 2.
                var xLoc = Mathf.Clamp(worldPos2.x, BL.localPosition.x, TR.localPosition.x);
                var yLoc = Mathf.Clamp(worldPos2.y, BL.localPosition.y, TR.localPosition.y);

                // Sets z to 0, so the z of 4 in worldPos2 is never applied.
                transform.position = new Vector3(xLoc, yLoc, 0);
            }

            else
            {
                // A stationary mouse pauses the effect even while the spoon stays in the bowl.
                materialInBowl[0].GetComponent<_2dxFX_Jelly>().enabled = false;
                materialInBowl[0].GetComponent<Animator>().speed = 0;
            }
        }
    }


    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        if (materialInBowl[0].GetComponent<Animator>())
        {
            materialInBowl[0].GetComponent<Animator>().speed = 0;
            materialInBowl[0].GetComponent<_2dxFX_Jelly>().enabled = false;
        }
    }

    // Activation
    public void InitiateObject()
    {
        // Tweens the local position over half a second while dragging is re-enabled at once.
        gameObject.transform.DOLocalMove(toolUpBowlPos, 0.5f);
        IsDragWork = true;
        if (initDelegate != null)
        {
            initDelegate();
        }
    }
}
