/*
 * Lets the player eat or peel a sprite by stamping mask prefabs where they tap or drag, and
 * notifies the next tool once enough masks exist. In Eating mode each fresh click on the collider
 * named EatingParent adds one mask. In Peeling mode each frame the held pointer moves over any
 * collider adds one. Masks are parented under maskParent and counted. When the count equals
 * totalMask, MaskingCompleted sends nextToolEvent to nextTool. ResetMaskingCount zeroes the
 * counter so the sequence can run again.
 */
using System;
using UnityEngine;

public class CreateEatingMasks : MonoBehaviour
{
    public GameObject mask;
    public GameObject maskParent;
    public GameObject hint;
    public AudioClip efxSounds;

    /// <summary>
    /// Last world point handled. A mask is stamped only when the pointer has moved, so holding
    /// still while peeling does not stack masks every frame.
    /// </summary>
    private Vector3 previousMousePosition = Vector3.zero;
    private Vector3 currentMousePosition;
    private int maskingCount;
    /// <summary>
    /// Completion is tested with equality, so with 20 it fires once, on the 20th mask.
    /// </summary>
    public int totalMask;
    public enum Type
    {
        None,
        Eating,
        Peeling
    }
    public Type type;
    bool isLevelCompleted;

    public GameObject nextTool;
    /// <summary>
    /// Name of the method invoked on nextTool through SendMessage.
    /// </summary>
    public string nextToolEvent;


    private void Update()
    {

        if (isLevelCompleted == false)
        {

            if (type == Type.Eating)
            {
                if (Input.GetMouseButtonDown(0))
                {

                    Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    currentMousePosition = mousePos;

                    if (currentMousePosition != previousMousePosition)
                    {

                        // A raycast with a zero direction works as a point test and hits the
                        // collider under the pointer.
                        RaycastHit2D ray = Physics2D.Raycast(mousePos, Vector2.zero);
                        if (ray.collider != null)
                        {
                            if (ray.collider.name == "EatingParent")
                            {
                                // The mask is placed at z 0, whatever depth the camera conversion
                                // gave.
                                Vector3 worldPoint = new Vector3(ray.point.x, ray.point.y, 0);
                                if (efxSounds)
                                {
                                    SoundManager.instance.PlaySingle(efxSounds);
                                }
                                GameObject mask_copy = Instantiate(mask, worldPoint, Quaternion.identity);
                                maskingCount += 1;
                                Debug.Log(maskingCount);
                                mask_copy.transform.SetParent(maskParent.transform);
                                if (maskingCount == totalMask)
                                {
                                    Debug.Log("Masking Complted");
                                    MaskingCompleted();
                                }
                            }
                        }
                    }
                    // Updated even when nothing was hit, so the next comparison uses this click.
                    previousMousePosition = currentMousePosition;
                }
            }
            else if (type == Type.Peeling)
            {

                // Unlike Eating, this checks the held button every frame, which turns a drag into
                // a trail of masks.
                if (Input.GetMouseButton(0))
                {

                    Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    currentMousePosition = mousePos;

                    if (currentMousePosition != previousMousePosition)
                    {

                        RaycastHit2D ray = Physics2D.Raycast(mousePos, Vector2.zero);
                        // Any collider counts here, not just one with a particular name.
                        if (ray && ray.collider != null)
                        {

                            Vector3 worldPoint = new Vector3(ray.point.x, ray.point.y, 0);
                            if (efxSounds)
                            {
                                SoundManager.instance.PlaySingle(efxSounds);
                            }
                            if (hint)
                            {
                                // The swipe hint is hidden on every stroke that hits a collider.
                                hint.GetComponent<HandHint>().HideSwipeHint();
                            }
                            GameObject mask_copy = Instantiate(mask, worldPoint, Quaternion.identity);
                            maskingCount += 1;
                            mask_copy.transform.SetParent(maskParent.transform);
                            if (maskingCount == totalMask)
                            {
                                Debug.Log("Masking Complted");
                                MaskingCompleted();
                            }

                        }
                    }
                    previousMousePosition = currentMousePosition;
                }
            }
        }
    }

    public void MaskingCompleted()
    {

        if (nextTool != null)
        {
            nextTool.SendMessage(nextToolEvent);
        }
        if (type == Type.Eating)
        {
            // In Eating mode the hint is hidden only once masking is complete.
            hint.SetActive(false);
        }
        else if (type == Type.Peeling)
        {
        }

    }

    /// <summary>
    /// Only the counter is reset; the previous pointer position is kept.
    /// </summary>
    public void ResetMaskingCount()
    {
        maskingCount = 0;
    }
}
