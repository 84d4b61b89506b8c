// Stand-in for the DOTween package (DG.Tweening): the static DOTween controls and the hidden driver object.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static TweenDriver driver;

        internal static void Add(Tween t)
        {
            if (driver == null)
            {
                var go = new GameObject("[DOTween]");
                driver = go.AddComponent<TweenDriver>();
                Object.DontDestroyOnLoad(go);
            }
            driver.tweens.Add(t);
        }

        static IEnumerable<Tween> WithId(object id)
        {
            if (driver == null || id == null) return new Tween[0];
            return driver.tweens.FindAll(t => id.Equals(t.id));
        }

        /// <summary>Stops every tween with this id where it is.</summary>
        public static void Pause(object id)
        {
            foreach (var t in WithId(id)) t.paused = true;
        }

        /// <summary>Removes every tween with this id, leaving its target where it is.</summary>
        public static void Kill(object id)
        {
            // Paused too, so a frame already under way does not move it once more.
            foreach (var t in WithId(id)) { t.paused = true; driver.tweens.Remove(t); }
        }

        /// <summary>Resumes the paused tweens with this id.</summary>
        public static void Play(object id)
        {
            foreach (var t in WithId(id)) t.paused = false;
        }

        /// <summary>Puts every tween with this id back at its start value and pauses it.</summary>
        public static void Rewind(object id, bool includeDelay = true)
        {
            foreach (var t in WithId(id))
                if (t.target != null) t.Rewind(includeDelay);
        }
    }

    /// <summary>Lives on the hidden "[DOTween]" object; advances every tween once per frame.</summary>
    internal sealed class TweenDriver : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.paused) continue;
                if (t.target == null) { tweens.Remove(t); continue; }
                if (t.Advance(Time.deltaTime))
                {
                    tweens.Remove(t);
                    t.Complete();
                }
            }
        }
    }
}
