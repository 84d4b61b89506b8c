/*
 * Holds the bread-cutting scene's shared knife, hand hints, buttons and swipe-down parent, which
 * other scripts reach through sharedManager.
 */
using UnityEngine;

public class privadexExampleManagerBreadCutting : MonoBehaviour
{
    public GameObject knifeParent;
    public GameObject handHintParent;
    public GameObject buttons;

    public GameObject swipeDownParent;

    static privadexExampleManagerBreadCutting _sharedManager;
    public static privadexExampleManagerBreadCutting sharedManager
    {
        get
        {
            return MonoBehaviourUtility.GetManager<privadexExampleManagerBreadCutting>(ref _sharedManager);
        }
        
    }
}
