/*
 * Holds the slice-cutting scene's hand hints, buttons, knife, one bread object per category, and
 * the left and right topping sprites; sharedManager gets the instance from
 * MonoBehaviourUtility.GetManager, passing the static field by ref.
 */
using UnityEngine;

public class privadexExampleManagergrcsSliceCuttingManager : MonoBehaviour
{
    public GameObject handHintParent;
    public GameObject buttons;
    public GameObject BreadUnicorn;
    public GameObject BreadRainbow;
    public GameObject BreadBlack;
    public GameObject BreadMermaid;

    public Sprite[] leftToppingSprites;
    public Sprite[] rightToppingSprites;

    public GameObject knifeParent;

    static privadexExampleManagergrcsSliceCuttingManager _sharedManager;
    public static privadexExampleManagergrcsSliceCuttingManager sharedManager
    {
        get
        {
            return MonoBehaviourUtility.GetManager<privadexExampleManagergrcsSliceCuttingManager>(ref _sharedManager);
        }

    }
}
