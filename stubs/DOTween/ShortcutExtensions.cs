// Stand-in for the DOTween package (DG.Tweening): the DO* shortcut methods on transforms, rect transforms and colours.
// "snapping" is accepted but not applied (every caller passes false).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 End(Tween tw, Vector3 start, Vector3 end) => tw.relative ? start + end : end;
        static Vector2 End(Tween tw, Vector2 start, Vector2 end) => tw.relative ? start + end : end;
        static float End(Tween tw, float start, float end) => tw.relative ? start + end : end;

        public static Tween DOLocalMove(this Transform t, Vector3 end, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                Vector3 s = t.localPosition, e = End(tw, s, end);
                return x => t.localPosition = Vector3.LerpUnclamped(s, e, x);
            });

        public static Tween DOLocalMoveX(this Transform t, float end, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                float s = t.localPosition.x, e = End(tw, s, end);
                return x => { Vector3 p = t.localPosition; p.x = s + (e - s) * x; t.localPosition = p; };
            });

        public static Tween DOLocalMoveY(this Transform t, float end, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                float s = t.localPosition.y, e = End(tw, s, end);
                return x => { Vector3 p = t.localPosition; p.y = s + (e - s) * x; t.localPosition = p; };
            });

        public static Tween DOScale(this Transform t, Vector3 end, float duration) =>
            new Tween(t, duration, tw =>
            {
                Vector3 s = t.localScale, e = End(tw, s, end);
                return x => t.localScale = Vector3.LerpUnclamped(s, e, x);
            });

        /// <summary>Oscillates the scale around its start, decaying, and ends at the start. SetRelative has no effect.</summary>
        public static Tween DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) =>
            new Tween(t, duration, tw =>
            {
                Vector3 s = t.localScale;
                // The elasticity argument is ignored here, while DOTween uses it to set how far
                // the swing goes back past the start; with vibrato 10 this curve makes ten
                // half-swings that shrink to zero at the end.
                float n = Mathf.Max(vibrato, 1);
                return x => t.localScale = s + punch * (Mathf.Sin(n * Mathf.PI * x) * (1f - x));
            });

        public static Tween DOLocalJump(this Transform t, Vector3 end, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                Vector3 s = t.localPosition, e = End(tw, s, end);
                return x =>
                {
                    Vector3 p = Vector3.LerpUnclamped(s, e, x);
                    // The hops here are sine humps inside one eased tween, so the default OutQuad
                    // ease bunches both the hops and the move toward the end; DOTween returns a
                    // Sequence whose move is linear and whose hops have their own eases.
                    p.y += jumpPower * Mathf.Abs(Mathf.Sin(Mathf.PI * numJumps * x));
                    t.localPosition = p;
                };
            });

        public static Tween DOLocalRotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tween(t, duration, tw =>
            {
                Quaternion s = t.localRotation;
                return x => t.localRotation = Rotation(tw, s, end, mode, x);
            });

        public static Tween DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tween(t, duration, tw =>
            {
                Quaternion s = t.rotation;
                return x => t.rotation = Rotation(tw, s, end, mode, x);
            });

        // Fast: straight to the end rotation; LocalAxisAdd: adds the angles to the start.
        static Quaternion Rotation(Tween tw, Quaternion s, Vector3 end, RotateMode mode, float x)
        {
            if (mode == RotateMode.LocalAxisAdd) return s * Quaternion.Euler(end * x);
            Quaternion e = tw.relative ? s * Quaternion.Euler(end) : Quaternion.Euler(end);
            return Quaternion.Slerp(s, e, x);
        }

        public static Tween DOAnchorPos(this RectTransform t, Vector2 end, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                Vector2 s = t.anchoredPosition, e = End(tw, s, end);
                return x => t.anchoredPosition = Vector2.LerpUnclamped(s, e, x);
            });

        public static Tween DOAnchorPosX(this RectTransform t, float end, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                float s = t.anchoredPosition.x, e = End(tw, s, end);
                return x => { Vector2 p = t.anchoredPosition; p.x = s + (e - s) * x; t.anchoredPosition = p; };
            });

        public static Tween DOAnchorPosY(this RectTransform t, float end, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                float s = t.anchoredPosition.y, e = End(tw, s, end);
                return x => { Vector2 p = t.anchoredPosition; p.y = s + (e - s) * x; t.anchoredPosition = p; };
            });

        public static Tween DOJumpAnchorPos(this RectTransform t, Vector2 end, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            new Tween(t, duration, tw =>
            {
                Vector2 s = t.anchoredPosition, e = End(tw, s, end);
                return x =>
                {
                    Vector2 p = Vector2.LerpUnclamped(s, e, x);
                    p.y += jumpPower * Mathf.Abs(Mathf.Sin(Mathf.PI * numJumps * x));
                    t.anchoredPosition = p;
                };
            });

        static Color End(Tween tw, Color s, Color end) =>
            tw.relative ? new Color(s.r + end.r, s.g + end.g, s.b + end.b, s.a + end.a) : end;

        public static Tween DOColor(this SpriteRenderer r, Color end, float duration) =>
            new Tween(r, duration, tw =>
            {
                Color s = r.color, e = End(tw, s, end);
                return x => r.color = Color.LerpUnclamped(s, e, x);
            });

        public static Tween DOColor(this UnityEngine.UI.Image r, Color end, float duration) =>
            new Tween(r, duration, tw =>
            {
                Color s = r.color, e = End(tw, s, end);
                return x => r.color = Color.LerpUnclamped(s, e, x);
            });
    }
}
