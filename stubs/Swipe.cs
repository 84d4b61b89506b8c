// Stand-in for the SwipeManager script (swipe detection): turns a quick press-move-release of the pointer into OnSwipeDetected.
using UnityEngine;

public enum Swipe { None, Up, Down, Left, Right }

public class SwipeManager : MonoBehaviour
{
    public delegate void OnSwipeDelegate(Swipe swipeDirection, Vector2 swipeVelocity);
    public static event OnSwipeDelegate OnSwipeDetected;

    /// <summary>Longest press, in seconds, that still counts as a swipe.</summary>
    public float maxSwipeTime = 0.5f;
    /// <summary>Shortest move that counts as a swipe, as a fraction of the screen height.</summary>
    public float minSwipeLength = 0.05f;

    bool pressed;
    Vector3 downPosition;
    float downTime;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressed = true;
            downPosition = Input.mousePosition;
            downTime = Time.time;
        }
        if (!pressed || !Input.GetMouseButtonUp(0)) return;
        pressed = false;

        Vector3 up = Input.mousePosition;
        float dx = up.x - downPosition.x, dy = up.y - downPosition.y;
        float time = Time.time - downTime;
        float length = (float)System.Math.Sqrt(dx * dx + dy * dy);
        if (time > maxSwipeTime || length < minSwipeLength * Screen.height) return;

        Swipe direction = Mathf.Abs(dx) > Mathf.Abs(dy) ? (dx > 0f ? Swipe.Right : Swipe.Left) : (dy > 0f ? Swipe.Up : Swipe.Down);
        Vector2 velocity = time > 0f ? new Vector2(dx / time, dy / time) : Vector2.zero;
        OnSwipeDetected?.Invoke(direction, velocity);
    }

    // A press that was in progress when disabled does not count after re-enabling.
    void OnDisable()
    {
        pressed = false;
    }
}
