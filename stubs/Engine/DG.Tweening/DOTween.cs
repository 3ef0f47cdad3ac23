// Stand-in for DOTween (DG.Tweening): the static entry (To, Sequence, Kill) and the manager that
// advances every running tween once a frame on EngineHost.FrameUpdate.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float>(getter, setter, endValue, duration,
                (a, b, f) => a + (b - a) * f, (a, b, relative) => relative ? a + b : b, (a, b) => Math.Abs(b - a));
        }

        public static TweenerCore<int> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int>(getter, setter, endValue, duration,
                (a, b, f) => (int)Math.Round(a + (b - a) * (double)f), (a, b, relative) => relative ? a + b : b, (a, b) => Math.Abs(b - a));
        }

        public static TweenerCore<UnityEngine.Color> To(DOGetter<UnityEngine.Color> getter, DOSetter<UnityEngine.Color> setter, UnityEngine.Color endValue, float duration)
        {
            return new TweenerCore<UnityEngine.Color>(getter, setter, endValue, duration,
                (a, b, f) => new UnityEngine.Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f),
                (a, b, relative) => relative ? new UnityEngine.Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a) : b,
                (a, b) => (float)Math.Sqrt((b.r - a.r) * (b.r - a.r) + (b.g - a.g) * (b.g - a.g) + (b.b - a.b) * (b.b - a.b) + (b.a - a.a) * (b.a - a.a)));
        }

        public static Sequence Sequence() => new Sequence();

        /// <summary>Kills every running tween whose target is this object; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false) => TweenManager.Kill(targetOrId, complete);
    }
}

namespace DG.Tweening.Core
{
    internal static class TweenManager
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();

        static TweenManager()
        {
            UnityEngine.EngineHost.FrameUpdate += Update;
            UnityEngine.EngineHost.ResetHooks += Clear;
        }

        /// <summary>EngineHost.Reset drops every tween without callbacks.</summary>
        private static void Clear()
        {
            foreach (var tween in s_Tweens)
            {
                tween.active = false;
            }
            s_Tweens.Clear();
        }

        internal static void Add(Tween tween) => s_Tweens.Add(tween);

        private static void Update(float deltaTime)
        {
            foreach (var tween in s_Tweens.ToArray())
            {
                if (!tween.active || tween.sequenceParent != null)
                {
                    continue;
                }
                try
                {
                    // Only the tween's own timeScale scales the step; real DOTween also applies a
                    // global DOTween.timeScale to every tween.
                    tween.Update((tween.isIndependentUpdate ? UnityEngine.Time.unscaledDeltaTime : deltaTime) * tween.timeScale);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                    tween.active = false;
                }
            }
            s_Tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        /// <summary>
        /// Matches tweens only by reference to their target; real DOTween's Kill(targetOrId) also
        /// kills tweens whose id equals the argument.
        /// </summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (var tween in s_Tweens.ToArray())
            {
                if (tween.active && tween.sequenceParent == null && ReferenceEquals(tween.target, target))
                {
                    tween.KillTween(complete);
                    count++;
                }
            }
            return count;
        }
    }
}
