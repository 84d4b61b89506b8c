// Stand-in for the DOTween package (DG.Tweening): the Tween type, its settings and its per-frame advance.
using System;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, LocalAxisAdd }

    public delegate void TweenCallback();

    /// <summary>One running tween. Chain methods set it up before its first advance.</summary>
    public class Tween
    {
        internal UnityEngine.Object target;
        internal object id;
        internal bool paused, relative, started;
        internal float elapsed;
        readonly float duration;
        float delay;
        int loops = 1;
        LoopType loopType;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;
        // Called at startup: reads the start value from the target and returns the setter for an eased position.
        readonly Func<Tween, Action<float>> startup;
        Action<float> apply;

        internal Tween(UnityEngine.Object target, float duration, Func<Tween, Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            DOTween.Add(this);
        }

        public Tween SetId(object id) { this.id = id; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetRelative() { relative = true; return this; }
        public Tween SetLoops(int loops, LoopType type = LoopType.Restart) { this.loops = loops; loopType = type; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        float Eased(float p) => ease == Ease.Linear ? p : p * (2f - p);

        /// <summary>Advances by dt; returns true when the tween has finished (final value applied).</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!started) { started = true; apply = startup(this); }
            int count = loops == 0 ? 1 : loops;
            if (duration <= 0f) { apply(1f); return count > 0; }
            float t = elapsed - delay;
            int loop = (int)(t / duration);
            if (count > 0 && loop >= count)
            {
                apply(loopType == LoopType.Yoyo && count % 2 == 0 ? 0f : 1f);
                return true;
            }
            float p = (t - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1f - p;
            apply(Eased(p));
            return false;
        }

        internal void Complete() => onComplete?.Invoke();

        /// <summary>Back to the start value (if it had started) and paused.</summary>
        internal void Rewind(bool includeDelay)
        {
            if (started) apply(0f);
            started = false;
            elapsed = includeDelay ? 0f : delay;
            paused = true;
        }
    }
}
