// Stand-in for DOTween (DG.Tweening): the settings, callbacks and controls that the game chains on
// tweens and sequences.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// A Sequence is returned unchanged because only a Tweener stores an ease; real DOTween can
        /// ease a whole sequence's timeline.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t is Tweener tweener)
            {
                tweener.ease = ease;
            }
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (!t.started)
            {
                t.loops = loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        /// <summary>An independent update ignores Time.timeScale.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>The end value is added to the start value.</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            t.isRelative = isRelative;
            return t;
        }

        /// <summary>The duration is read as units per second.</summary>
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween
        {
            t.isSpeedBased = isSpeedBased;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStepComplete = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.duration, t, null);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t, null);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (callback != null)
            {
                s.Add(s.duration, null, callback);
            }
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static bool IsActive(this Tween t) => t != null && t.active;

        public static bool IsPlaying(this Tween t) => t.active && t.playing;

        /// <summary>Stops the tween; with complete it first goes to its end and runs OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.sequenceParent == null)
            {
                t.KillTween(complete);
            }
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.SetPlay(t.isBackwards);
            return t;
        }

        public static void PlayForward(this Tween t) => t.SetPlay(false);

        public static void PlayBackwards(this Tween t) => t.SetPlay(true);

        /// <summary>Time played, over all loops or inside the current one.</summary>
        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (includeLoops || t.duration <= 0f || t.position < t.duration)
            {
                return t.position;
            }
            float inLoop = t.position % t.duration;
            return inLoop == 0f ? t.duration : inLoop;
        }
    }
}
