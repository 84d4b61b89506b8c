// Stand-in for the DOTween package (DG.Tweening): DOTweenAnimation, the inspector-set animation component.
using UnityEngine;

namespace DG.Tweening
{
    public enum DOTweenAnimationType { LocalMove, Scale, LocalRotate }

    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType;
        public Vector3 endValueV3;
        public float duration = 1f;
        public int loops = 1;
        public LoopType loopType;
        public string id;
        public bool autoPlay = true;

        Tween tween;

        void Awake()
        {
            // Here a rotation always adds its angles to the start rotation, while DOTween's
            // component takes its rotate mode from a setting.
            if (animationType == DOTweenAnimationType.LocalMove) tween = transform.DOLocalMove(endValueV3, duration);
            else if (animationType == DOTweenAnimationType.Scale) tween = transform.DOScale(endValueV3, duration);
            else tween = transform.DOLocalRotate(endValueV3, duration, RotateMode.LocalAxisAdd);
            tween.SetLoops(loops, loopType);
            if (!string.IsNullOrEmpty(id)) tween.SetId(id);
            tween.paused = !autoPlay;
        }

        /// <summary>Plays the tween from where it is.</summary>
        public void DOPlay()
        {
            if (tween != null) tween.paused = false;
        }
    }
}
