/*
 * Drags a rolling tool and drives the Animator on material while it moves. On drag frames where
 * MouseIsMoving reports motion, the Animator runs at speed 1 and receives the trigger named in
 * trigger; on other frames its speed is 0, which freezes the animation in place. On release the
 * animation is frozen as well. A drop outside the BL–TR rectangle of bowlPostionParent tweens the
 * tool back to oldPosInScene, while a drop inside leaves it where it is. InitiateObject only
 * re-enables dragging and runs initDelegate.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider2D))]
public class DragForVelna : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public bool isDragWork = true;

    public InitDelegate initDelegate;
    public delegate void InitDelegate();


    [Space(5)]
    [Header("Bowl Positions")]
    public GameObject bowlPostionParent;
    Transform bowlBL;
    Transform bowlBR;
    Transform bowlTR;
    Transform bowlTL;
    public Vector3 oldPosInScene;

    [Space(5)]
    public GameObject nextTool;
    public string nextToolEvent;
    
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    public Vector3 toolUpBowlPos;

    public GameObject material;

    /// <summary>
    /// Name of the Animator trigger fired on material during each moving drag frame.
    /// </summary>
    public string trigger;
    public float minY;
    public float maxY;
    [Space(5)]
    public AudioClip audioClip;

    private void Awake()
    {
        bowlBL = bowlPostionParent.transform.Find("BL");
        bowlBR = bowlPostionParent.transform.Find("BR");
        bowlTR = bowlPostionParent.transform.Find("TR");
        bowlTL = bowlPostionParent.transform.Find("TL");
    }

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        Cursor.visible = true;
        if (ActionDownEvent != null)
            ActionDownEvent();
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        Vector3 move = new Vector3(curPosition.x, curPosition.y, 4f);


        if (ActionMoveEvent != null)
            ActionMoveEvent();

        if (isDragWork)
        {
            // Uses curPosition rather than move, so z comes from the world point plus the grab
            // offset instead of the fixed 4 computed above.
            transform.position = curPosition;

            // The trigger is set again on every moving frame; setting speed to 0 pauses the
            // Animator in its current state instead of resetting it.
            if (DetermineIsMouseMoving.MouseIsMoving())
            {
                if (material)
                {
                    material.GetComponent<Animator>().speed = 1f;                    
                    material.GetComponent<Animator>().SetTrigger(trigger);
                }                
            }
            else
            {
                if (material)
                {
                    material.GetComponent<Animator>().speed = 0f;
                }
            }
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
            ActionUpEvent();

        if (isDragWork)
        {
            if ((gameObject.transform.position.x > bowlBL.transform.position.x) && (gameObject.transform.position.y > bowlBL.transform.position.y) &&
                (gameObject.transform.position.x < bowlTR.transform.position.x) && (gameObject.transform.position.y < bowlTR.transform.position.y))
            {
                Debug.Log("In Area");

                // Inside the area the tool stays where it was dropped and dragging remains
                // enabled, so it can be picked up again.
                if (material)
                {
                    material.GetComponent<Animator>().speed = 0f;
                }
            }
            else
            {
                if (material)
                {
                    material.GetComponent<Animator>().speed = 0f;
                }
                // Put it back to its old position
                gameObject.transform.DOLocalMove(oldPosInScene, 0.5f);
            }
        }
    }

    /// <summary>
    /// Unlike the other tools, this starts no hint and no movement; it only enables dragging and
    /// invokes initDelegate if one is assigned.
    /// </summary>
    public void InitiateObject()
    {
        isDragWork = true;
        if (initDelegate != null)
            initDelegate();
    }
}
