/*
 * Slides an object into its resting local position. Start first shifts it 50 units in the chosen
 * direction, then tweens it back over time seconds after waiting delay seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HelperPreDotweenSprites : MonoBehaviour {

    public enum Direction
    {
        right,left,up,down,empty
    }
    public HelperPreDotweenSprites.Direction direction = HelperPreDotweenSprites.Direction.empty;

    public float delay = 1f;
    public float time = 1f;

    private Vector3 originalPosObj;
    private Transform originalPosObjRect;

    private void Awake()
    {
        // This keeps a reference to the transform itself, not a copy of its position, so
        // localPosition is read at the moment MoveFromToOrignalPos runs.
        originalPosObjRect = gameObject.transform.GetComponent<Transform>();
    }

    // Use this for initialization
    void Start()
    {
        // With direction set to empty, no shift is applied and the later tween targets the
        // position the object already has.
        if (direction == Direction.right)
            gameObject.transform.GetComponent<Transform>().DOLocalMove(new Vector2(50, 0), 0.01f).SetRelative();
        else if (direction == Direction.up)
            gameObject.transform.GetComponent<Transform>().DOLocalMove(new Vector2(0,50), 0.01f).SetRelative();
        else if(direction == Direction.down)
            gameObject.transform.GetComponent<Transform>().DOLocalMove(new Vector2(0, -50), 0.01f).SetRelative();
        else if (direction == Direction.left)
            gameObject.transform.GetComponent<Transform>().DOLocalMove(new Vector2(-50, 0), 0.01f).SetRelative();

        MoveFromToOrignalPos();
    }

    public void MoveFromToOrignalPos()
    {

        // When called from Start, the end value is read before the 0.01-second shift has been
        // applied, so it is the original position. With delay 1 and time 1, the object sits 50
        // units away for about a second and then returns.
        gameObject.transform.DOLocalMove(originalPosObjRect.transform.localPosition, time).SetDelay(delay);
    }

}
