/*
 * Resolves one MonoBehaviour instance, reusing the cached reference, else one found in the scene,
 * else a new GameObject carrying it.
 */
using UnityEngine;

public static class MonoBehaviourUtility
{
    public static T GetManager<T>(ref T manager) where T : MonoBehaviour
    {
        if (manager == null) {
            manager = (T)Object.FindObjectOfType (typeof(T));
            if (manager == null){
                GameObject go = new GameObject(typeof(T).ToString());
                manager = (T)go.AddComponent(typeof(T));
            }
        }
        return manager;
    }
}
