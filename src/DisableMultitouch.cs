using UnityEngine;

public class DisableMultitouch : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This applies to the whole app, not just this object, and stays off until something sets
        // it back.
        Input.multiTouchEnabled = false;
    }
}
