/*
 * Lets the player drag an object with the mouse onto two target areas in turn, each area being the
 * rectangle between its BL and TR child transforms. A drop inside the current area locks dragging
 * and tweens the object. When that tween finishes, a step method sends a named message to
 * nextTool. A drop outside tweens the object back and restarts the looping pulse hint.
 * FirstTaskCompleted re-enables dragging and switches the target to area2, while
 * SecondTaskCompleted leaves dragging off. InitiateObject starts the hint and enables dragging,
 * and the three Action events let other code observe press, drag and release.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class DragDual : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private Camera camera;
    /// <summary>
    /// Last screen-space mouse position that moved the object; a drag frame whose mouse position
    /// equals it leaves the object untouched.
    /// </summary>
    private Vector3 currentPosition;

    /// <summary>
    /// oldPos is where a failed first drop returns and where a successful second drop ends;
    /// toopupPos is where a successful first drop ends and where a failed second drop returns.
    /// </summary>
    public Vector3 oldPos;
    public Vector3 toopupPos;
    public Vector3 toopupScale;

    public GameObject nextTool;
    /// <summary>
    /// Method names invoked on nextTool through SendMessage, with this GameObject as argument,
    /// after each completed drop.
    /// </summary>
    public string firstTaskCompleteEvent;
    public string secondTaskCompleteEvent;

    [Header("Bowl Positions")]
    public GameObject area1Parent;
    public GameObject area2Parent;
    Transform bowlBL;
    Transform bowlBR;
    Transform bowlTR;
    Transform bowlTL;

    Transform bowlBL2;
    Transform bowlBR2;
    Transform bowlTR2;
    Transform bowlTL2;

    public InitDelegate initDelegate;
    public delegate void InitDelegate();

    /// <summary>
    /// Step counter: 0 while area1 is the target, set to 1 by FirstTaskCompleted so OnMouseUp tests
    /// area2; nothing raises it further.
    /// </summary>
    int taskNumCompleted = 0;

    public bool IsDragWork = true;
    
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    
    private void Awake()
    {
        bowlBL = area1Parent.transform.Find("BL");
        bowlBR = area1Parent.transform.Find("BR");
        bowlTR = area1Parent.transform.Find("TR");
        bowlTL = area1Parent.transform.Find("TL");

        bowlBL2 = area2Parent.transform.Find("BL");
        bowlBR2 = area2Parent.transform.Find("BR");
        bowlTR2 = area2Parent.transform.Find("TR");
        bowlTL2 = area2Parent.transform.Find("TL");
    }

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        Cursor.visible = true;

        if (ActionDownEvent != null)
            ActionDownEvent();

        Debug.Log(this.gameObject.name);
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        Vector3 move = new Vector3(curPosition.x, curPosition.y, 4f);


        if (ActionMoveEvent != null)
            ActionMoveEvent();

        // The comparison with the last mouse position means the hint is stopped and the object
        // moved only on frames where the pointer actually moved.
        if (IsDragWork && currentPosition != Input.mousePosition)
        {
            currentPosition = Input.mousePosition;
            DeActivateTheHint();
            transform.position = move;
        }

    }

    void OnMouseUp()
    {
        Cursor.visible = true;


        if (ActionUpEvent != null)
            ActionUpEvent();


        if (IsDragWork)
        {
            if (taskNumCompleted == 0)
            {
                // Strict comparisons make the rectangle's edges count as outside: with BL at
                // (-2,-1) and TR at (2,1), a drop at (0.5,0) is inside, one at (2,0) is not.
                if ((gameObject.transform.position.x > bowlBL.transform.position.x) && (gameObject.transform.position.y > bowlBL.transform.position.y) &&
                    (gameObject.transform.position.x < bowlTR.transform.position.x) && (gameObject.transform.position.y < bowlTR.transform.position.y))
                {
                    // Dragging is locked before the 0.5 s tweens start, so no further drag or drop
                    // test runs until FirstTaskCompleted re-enables it.
                    IsDragWork = false;
                    Debug.Log("InArea");

                    gameObject.transform.DOScale(toopupScale, 0.5f);
                    gameObject.transform.DOLocalMove(toopupPos, 0.5f).OnComplete(() => FirstTaskCompleted());
                    DeActivateTheHint();
                }
                else
                {
                    // Put it back to its old position
                    gameObject.transform.DOLocalMove(oldPos, 0.5f);
                    ActivateTheHint();
                }
            }
            else if (taskNumCompleted == 1)
            {
                // Same rectangle rule with area2's corners; here success tweens the object back to
                // oldPos and a miss returns it to toopupPos.
                if ((gameObject.transform.position.x > bowlBL2.transform.position.x) && (gameObject.transform.position.y > bowlBL2.transform.position.y) &&
                    (gameObject.transform.position.x < bowlTR2.transform.position.x) && (gameObject.transform.position.y < bowlTR2.transform.position.y))
                {
                    IsDragWork = false;
                    Debug.Log("InArea");
                    gameObject.transform.DOScale(toopupScale, 0.5f);
                    gameObject.transform.DOLocalMove(oldPos, 0.5f).OnComplete(() => SecondTaskCompleted());
                    DeActivateTheHint();
                }
                else
                {
                    // Put it back to its old position
                    gameObject.transform.DOLocalMove(toopupPos, 0.5f);
                    ActivateTheHint();
                }
            }
        }
        
    }
    #region AnimationFunctions
    void ActivateTheHint()
    {
        // The looping punch-scale hint is tagged with id 1 so DeActivateTheHint can stop it with
        // DOTween.Kill(1), which kills every tween that shares that id.
        gameObject.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.5f).SetId(1).SetEase(Ease.Linear).SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
    void DeActivateTheHint()
    {
        DOTween.Kill(1);
        gameObject.transform.DOScale(Vector3.one, 0.25f);
    }
    #endregion

    public void InitiateObject()
    {
        ActivateTheHint();
        IsDragWork = true;
        if (initDelegate != null)
            initDelegate();
    }

    void FirstTaskCompleted()
    {
        // Dragging and the counter are updated before the message is sent, so a receiver already
        // sees the object set up for the second drop.
        IsDragWork = true;
        taskNumCompleted = 1;
        if (nextTool != null)
            nextTool.SendMessage(firstTaskCompleteEvent, gameObject);
    }

    /// <summary>
    /// IsDragWork stays false, so after the second drop the object ignores drags and drops until
    /// InitiateObject runs again, which would still test area2.
    /// </summary>
    void SecondTaskCompleted()
    {
        if (nextTool != null)
            nextTool.SendMessage(secondTaskCompleteEvent, gameObject);
    }
}
