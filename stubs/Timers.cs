// Stand-in for the Timers package (Timers.TimersManager): one-shot, looping and inspector-listed timers tied to an owner.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Timers
{
    /// <summary>An inspector list entry: calls callback every interval, loops times (0 = forever).</summary>
    [Serializable]
    public class Timer
    {
        public float interval;
        public uint loops;
        public UnityEvent callback;
    }

    public static class TimersManager
    {
        static TimerDriver driver;

        /// <summary>Calls callback once, interval seconds from now.</summary>
        public static void SetTimer(UnityEngine.Object owner, float interval, Action callback) => Add(owner, interval, 1, callback);

        /// <summary>Calls callback every interval seconds until the owner is destroyed.</summary>
        public static void SetLoopableTimer(UnityEngine.Object owner, float interval, Action callback) => Add(owner, interval, 0, callback);

        /// <summary>Starts every entry of the list as its loops say.</summary>
        public static void AddTimers(UnityEngine.Object owner, List<Timer> timers)
        {
            foreach (var t in timers)
            {
                var e = t.callback;
                Add(owner, t.interval, t.loops, () => e?.Invoke());
            }
        }

        static void Add(UnityEngine.Object owner, float interval, uint loops, Action callback)
        {
            if (driver == null)
            {
                var go = new GameObject("[Timers]");
                driver = go.AddComponent<TimerDriver>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            driver.timers.Add(new RunningTimer { owner = owner, interval = interval, loops = loops, callback = callback });
        }
    }

    internal sealed class RunningTimer
    {
        public UnityEngine.Object owner;
        public float interval, elapsed;
        public uint loops, fired; // loops 0 = forever
        public Action callback;
    }

    /// <summary>Lives on the hidden "[Timers]" object; advances every timer once per frame.</summary>
    internal sealed class TimerDriver : MonoBehaviour
    {
        internal readonly List<RunningTimer> timers = new List<RunningTimer>();

        void Update()
        {
            foreach (var t in timers.ToArray())
            {
                t.elapsed += Time.deltaTime;
                // A zero interval fires once per frame; otherwise as many times as whole intervals passed.
                while (t.elapsed >= t.interval)
                {
                    if (t.owner == null) break;
                    t.elapsed = t.interval > 0f ? t.elapsed - t.interval : 0f;
                    t.fired++;
                    if (t.loops != 0 && t.fired >= t.loops) timers.Remove(t);
                    t.callback();
                    if (t.interval <= 0f || !timers.Contains(t)) break;
                }
                if (t.owner == null) timers.Remove(t);
            }
        }
    }
}
