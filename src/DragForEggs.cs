/*
 * Drags an egg tool into a bowl area given by the BL and TR children of bowlPostionParent, and
 * plays a cracking sequence there. Dragging stays off until InitiateObject runs; Start calls it
 * itself only when isIAmFirst is set. A drop inside the area locks dragging and tweens the tool to
 * toolUpBowlPos. When that tween finishes, Co_CrackEgg steps through eggLayers and grows
 * materialInBowl. OutOfTheScene then returns the tool to oldPosInScene, and CallNext messages
 * nextTool and moves the tool away. A drop outside returns the tool and restarts the hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider2D))]
public class DragForEggs : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    /// <summary>
    /// Starts false, so the tool ignores drags and drops until InitiateObject enables it.
    /// </summary>
    public bool isDragWork = false;
    int waterComplete = 0;
    int oilComplete = 0;

    [Space(5)]
    [Header("Bowl Positions")]
    public GameObject bowlPostionParent;
    Transform bowlBL;
    Transform bowlBR;
    Transform bowlTR;
    Transform bowlTL;
    public Vector3 oldPosInScene;
    Vector3 posUpBowl;

    public InitDelegate initDelegate;
    public delegate void InitDelegate();

    int totalTurns = 0;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    [Space(5)]
    public GameObject nextTool;
    public string nextToolEvent;
    public bool isIAmFirst = false;

    public GameObject materialInBowl;

    public Vector3 toolUpBowlPos;
    [Space(5)]
    public GameObject[] eggLayers;
    public bool isThisLast;

    [Space(5)]
    public AudioClip audioClip;

    private void Awake()
    {
        bowlBL = bowlPostionParent.transform.Find("BL");
        bowlBR = bowlPostionParent.transform.Find("BR");
        bowlTR = bowlPostionParent.transform.Find("TR");
        bowlTL = bowlPostionParent.transform.Find("TL");
    }

    private void Start()
    {
        if (isIAmFirst)
        {
            InitiateObject();
        }
    }

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        Cursor.visible = true;
        if (ActionDownEvent != null)
            ActionDownEvent();

        // The hint is stopped on press only while dragging is enabled.
        if (isDragWork)
        {
            DeActivateTheHint();
        }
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
            transform.position = move;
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
                // The 1 s tween's OnComplete starts the crack sequence; isDragWork is cleared
                // immediately, so drops during and after the sequence are ignored.
                gameObject.transform.DOLocalMove(new Vector3(toolUpBowlPos.x, toolUpBowlPos.y, toolUpBowlPos.z), 1f).OnComplete(() => CrackTheEgg());
                isDragWork = false;
                DeActivateTheHint();
            }
            else
            {
                // Put it back to its old position
                gameObject.transform.DOLocalMove(oldPosInScene, 0.5f);
                ActivateTheHint();
            }
        }
    }

    void CrackTheEgg()
    {
        StartCoroutine(Co_CrackEgg());
    }

    /// <summary>
    /// Shows eggLayers[0], [1] and [2] one at a time for 0.2 s each, then hides them all for 0.2 s
    /// more, so the bowl material starts growing about 0.8 s after the tool arrives; fewer than
    /// three entries makes the indexing throw.
    /// </summary>
    IEnumerator Co_CrackEgg()
    {
        for (int i = 0; i < eggLayers.Length; i++)
        {
            eggLayers[i].SetActive(false);
        }
        eggLayers[0].SetActive(true);
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < eggLayers.Length; i++)
        {
            eggLayers[i].SetActive(false);
        }
        eggLayers[1].SetActive(true);
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < eggLayers.Length; i++)
        {
            eggLayers[i].SetActive(false);
        }
        eggLayers[2].SetActive(true);
        yield return new WaitForSeconds(0.2f);

        eggLayers[2].SetActive(false);
        yield return new WaitForSeconds(0.2f);

        // materialInBowl grows to unit scale over 0.5 s while the tool tweens back in parallel.
        materialInBowl.transform.DOScale(Vector3.one, 0.5f);
        OutOfTheScene();
    }

    void OutOfTheScene()
    {
        gameObject.transform.DOLocalMove(oldPosInScene, 0.5f).OnComplete(() => CallNext());
    }
    void CallNext()
    {
        // With isThisLast set no message is sent; in both cases the tool is then moved from
        // oldPosInScene to local (50, 50, 50) over 0.5 s.
        if (isThisLast)
        {

        }
        else
        {

            if (nextTool)
                nextTool.SendMessage(nextToolEvent);
        }
        gameObject.transform.DOLocalMove(new Vector3(50f, 50f, 50f), 0.5f);
    }

    #region AnimationFunctions
    void ActivateTheHint()
    {
        // The hint's "salt" id is shared by any tween tagged "salt", so killing it kills all of
        // them.
        gameObject.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.5f).SetId("salt").SetEase(Ease.Linear).SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
    void DeActivateTheHint()
    {
        DOTween.Kill("salt");
        gameObject.transform.DOScale(Vector3.one, 0.25f);
    }
    #endregion

    /// <summary>
    /// Starts the pulse hint before enabling dragging, then invokes initDelegate if one is
    /// assigned.
    /// </summary>
    public void InitiateObject()
    {
        Debug.Log("InitiateObject");
        ActivateTheHint();
        isDragWork = true;
        if (initDelegate != null)
            initDelegate();
    }
}
