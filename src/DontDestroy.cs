/*
 * Keeps any passed GameObject alive across scene loads via DontDestroyOnLoad.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    private static bool created = false;

    public void DoNotDestroy(GameObject obj)
    {
        DontDestroyOnLoad(obj);
    }
}
