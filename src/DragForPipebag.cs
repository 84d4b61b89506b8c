/*
 * Drags a piping tool and runs its squeeze effect only while the tool is over the bowl area given
 * by the BL and TR children of bowlPostionParent. On each drag frame where the mouse moved, the
 * tool's position is tested against that rectangle. Inside, the tweens with id "idPipebagAnim"
 * play along with a drag sound through SoundManager; outside, they are paused. Releasing the mouse
 * always pauses the effect, and the tool stays where it was released.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider2D))]
public class DragForPipebag : MonoBehaviour
{
    private Vector3 offset;
    private Vector3 currentPosition;

    [Space(5)]
    [Header("Bowl Positions")]
    public GameObject bowlPostionParent;
    Transform bowlBL;
    Transform bowlBR;
    Transform bowlTR;
    Transform bowlTL;

    /// <summary>
    /// Set the first time the tool is over the bowl and never cleared, so from then on every pause
    /// also stops the single sound.
    /// </summary>
    private bool pipebagMouseDown = false;

    public OnCompleteMaterialScaleUp onCompleteMaterialScaleUp;
    public delegate void OnCompleteMaterialScaleUp();

    [Space(5)]
    public GameObject nextTool;
    public string nextToolEvent;
    public bool isIAmFirst = false;

    public InitDelegate initDelegate;
    public delegate void InitDelegate();

    [Space(5)]
    public AudioClip audioClip;

    public bool IsDragWork = true;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;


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

        if (IsDragWork && currentPosition != Input.mousePosition)
        {
            currentPosition = Input.mousePosition;

            // The test reads the position from before this frame's assignment below, so the effect
            // follows the tool's position one moved frame late.
            if ((gameObject.transform.position.x > bowlBL.transform.position.x) && (gameObject.transform.position.y > bowlBL.transform.position.y) &&
                (gameObject.transform.position.x < bowlTR.transform.position.x) && (gameObject.transform.position.y < bowlTR.transform.position.y))
            {
                OnClickPipebagParent();
            }
            else
            {
                OnMouseUpStopPipebagAnim();
            }

            transform.position = move;
        }

    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
            ActionUpEvent();



        OnMouseUpStopPipebagAnim();


    }

    public void InitiateObject()
    {
        // Dragging is enabled at once while the 0.5 s slide to local (-1.5, 0, 0) is still
        // running, so a drag can start during the tween.
        gameObject.transform.DOLocalMove(new Vector3(-1.5f, 0f, 0f), 0.5f);
        IsDragWork = true;
        if (initDelegate != null)
            initDelegate();
    }

    public void OnClickPipebagParent()
    {
        pipebagMouseDown = true;
        // Runs on every moved frame inside the area, so PlayMusicInDrag and DOTween.Play are
        // called repeatedly during one drag.
        SoundManager.instance.PlayMusicInDrag(audioClip);
        DOTween.Play("idPipebagAnim");
    }
    public void OnMouseUpStopPipebagAnim()
    {
        // The sound is stopped only once the effect has started over the bowl.
        if (pipebagMouseDown)
        {
            SoundManager.instance.StopPlaySingle();
        }
        DOTween.Pause("idPipebagAnim");
    }
}
