/*
 * Tracks per frame whether the left button is held while the pointer moves, storing the result in
 * a static flag shared by all instances and read through MouseIsMoving.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetermineIsMouseMoving : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;

    private Camera camera;

    private static bool isMouseMoving = false;

    private bool mouseIsMoving;

    private Vector3 currentMousePos;

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Seeding on press makes the first held frame compare equal, so a fresh press reads as
            // not moving.
            currentMousePos = Input.mousePosition;
        }

        if (Input.GetMouseButton(0))
        {
            if (currentMousePos != Input.mousePosition)
            {
                isMouseMoving = true;
            }
            else
            {
                isMouseMoving = false;
            }
            currentMousePos = Input.mousePosition;
        }

    }


    public static bool MouseIsMoving()
    {
        return isMouseMoving;
    }

}
