/*
 * Lets the player drag an object around the z = 0 plane with the mouse. On release, it either
 * settles the object into a rectangle marked by two child transforms or tweens it back to where it
 * started. The pointer offset saved on press is added back on every drag frame, so the object
 * keeps its grab point. A drop inside the rectangle turns dragging off, tweens the object to a
 * target scale and local position, and then sends a named message to another object. A drop
 * outside restarts a looping punch-scale hint, which movement stops again; three events let other
 * code react to press, drag and release.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DragTray : MonoBehaviour
{
    // Fields
    private Vector3 screenPoint, offset;
    private Camera camera;
    private Vector3 currentPosition;
    public Vector3 oldPos, toopupPos, toopupScale;       
    public GameObject nextTool;
    public string nextToolEvent;
    [Header("Bowl Positions")]
    public GameObject bowlPostionParent;
    private Transform bowlBL, bowlBR, bowlTR, bowlTL;
    public InitDelegate initDelegate;

    //bool
    public bool IsDragWork = true;





    //Events
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    // Methods
    private void Awake()
    {

    }

    void OnMouseDown()
    {
        // Storing the gap between the object and the pointer's world point lets OnMouseDrag add it
        // back, so the object does not jump to sit under the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,0));
        Cursor.visible = true;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        Debug.Log(gameObject.name);
    }

    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 temp = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Forcing z to 0 keeps the object in one plane whatever depth the camera conversion
        // returns.
        Vector3 curPoint = new Vector3(temp.x,temp.y,0);

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // Frames where the pointer has not moved are skipped, so the hint is not killed and the
        // scale reset is not restarted every frame.
        if (IsDragWork && currentPosition != Input.mousePosition)
        {
            currentPosition = Input.mousePosition;

            DeActivateTheHint();

            transform.position = curPoint;
        }     
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        if(IsDragWork)
        {
            // The object counts as dropped only if it lies strictly between the BL and TR children
            // on both x and y; a point exactly on an edge counts as outside. Both children must
            // exist under bowlPostionParent.
            if (gameObject.transform.position.x > bowlPostionParent.transform.Find("BL").transform.position.x)
            {
                if (gameObject.transform.position.y > bowlPostionParent.transform.Find("BL").transform.position.y)
                {
                    if (gameObject.transform.position.x < bowlPostionParent.transform.Find("TR").transform.position.x)
                    {
                        if (gameObject.transform.position.y < bowlPostionParent.transform.Find("TR").transform.position.y)
                        {
                            // Turning dragging off here makes every later drag and release skip
                            // this logic until InitiateObject turns it back on.
                            IsDragWork = false;
                            Debug.Log("InArea");
                            gameObject.transform.DOScale(toopupScale, 0.5f);
                            // TaskCompleted waits until this 0.5-second move has finished.
                            gameObject.transform.DOLocalMove(toopupPos, 0.5f).OnComplete(()=>
                            {
                                TaskCompleted();
                            });

                            DeActivateTheHint();
                            return;
                        }
                    }
                }
            }
                        
            // A miss sends the object back to oldPos in local space and restarts the hint.
            gameObject.transform.DOLocalMove(oldPos, 0.5f);
            ActivateTheHint();
        }
    }

    private void ActivateTheHint()
    {
        // Every tray's hint uses id 1, so killing id 1 stops the hints of all trays at once.
        gameObject.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.5f, 0, 0f).SetRelative().SetLoops(-1, LoopType.Yoyo).SetId(1).SetEase(Ease.Linear);
    }

    private void DeActivateTheHint()
    {
        DOTween.Kill(1);

        // Killing the punch tween can leave the scale partway through a swing, so it is eased back
        // to 1.
        gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
    }

    /// <summary>
    /// Call this to arm the tray: it starts the hint, enables dragging, and then runs initDelegate
    /// if one is assigned.
    /// </summary>
    public void InitiateObject()
    {
        ActivateTheHint();
        IsDragWork = true;

        if (initDelegate != null)
        {
            initDelegate();
        }

    }

    void TaskCompleted()
    {
        if (nextTool != null)
        {
            // Unity calls the method named nextToolEvent on nextTool's components and passes this
            // object as the argument; nothing is sent if nextTool is unassigned.
            nextTool.SendMessage(nextToolEvent, gameObject);
        }
    }



    public delegate void InitDelegate();
}
