/*
 * Tweens this object's local position to BtnInPos or BtnOutPos over half a second.
 */
using DG.Tweening;
using UnityEngine;

public class BtnInOutManager : MonoBehaviour
{
    public Vector3 BtnInPos;
    public Vector3 BtnOutPos;

    public void BtnInn()
    {
        transform.DOLocalMove(BtnInPos, .5f);
    }

    public void BtnOut()
    {
        transform.DOLocalMove(BtnOutPos, .5f);
    }
}
