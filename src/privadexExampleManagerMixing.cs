/*
 * Holds the mixing scene's shared objects and sprite sets for other scripts; sharedManager gets
 * the instance from MonoBehaviourUtility.GetManager, which receives the static field by ref.
 */
using UnityEngine;
using DG.Tweening;

public class privadexExampleManagerMixing : MonoBehaviour
{
    public GameObject selectionPanel;
    public GameObject bottlesParent;
    public GameObject bowlsParent;
    public GameObject spoonsParent;
    public GameObject graterParent;
    public Sprite[] dropSprites;
    public Sprite[] afterMaterialSprites;

    public GameObject buttons;

    static privadexExampleManagerMixing _sharedManager;
    public static privadexExampleManagerMixing sharedManager
    {
        get
        {
            return MonoBehaviourUtility.GetManager<privadexExampleManagerMixing>(ref _sharedManager);
        }

    }
}
