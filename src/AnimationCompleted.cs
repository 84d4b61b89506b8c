/*
 * Ends an animation by freezing the Animator on a final sprite, stopping drag on the linked
 * object, moving it away, then optionally messaging the next tool.
 */
using UnityEngine;
using DG.Tweening;

public class AnimationCompleted : MonoBehaviour
{
    public GameObject Object;
    public Sprite lastSprite;
    public GameObject nextTool;
    public string nextToolEvent;
    

    public void OnAnimationCompleted()
    {
        gameObject.GetComponent<Animator>().enabled = false;
        gameObject.GetComponent<Animator>().speed = 0;
        gameObject.GetComponent<SpriteRenderer>().sprite = lastSprite;
        Object.GetComponent<DragForSpoon>().IsDragWork = false;
        // DOTween moves it to local position (50,50,50), relative to its parent, over half a
        // second.
        Object.transform.DOLocalMove(new Vector3(50,50,50),0.5f);
        if (!string.IsNullOrEmpty(nextToolEvent))
        {
            nextTool.SendMessage(nextToolEvent);
        }
    }

}
