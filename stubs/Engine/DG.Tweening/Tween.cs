// Stand-in for DOTween (DG.Tweening): the base of tweeners and sequences. A tween runs from the
// frame after it is made (EngineHost.FrameUpdate), through its loops, and ends with its callbacks;
// a finished tween is killed unless SetAutoKill(false).
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public float timeScale = 1f;
        public bool isBackwards;
        public TweenCallback onComplete;

        internal TweenCallback onStart, onUpdate, onKill, onStepComplete;
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true, isIndependentUpdate, isSpeedBased, isRelative;
        internal bool active = true, playing = true, started, freshDirection;
        internal float position;
        internal Sequence sequenceParent;
        internal float sequencedPosition;

        protected Tween()
        {
            Core.TweenManager.Add(this);
        }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal virtual void Startup()
        {
            started = true;
            onStart?.Invoke();
        }

        /// <summary>Moves the state inside one loop from local time `from` to `to`.</summary>
        internal abstract void ApplyLocal(float from, float to, bool forward, bool includeFrom);

        /// <summary>Sets the state back to the loop's start (or end) when a Restart loop wraps.</summary>
        internal virtual void RewindLocal(bool toStart)
        {
        }

        /// <summary>Goes to a position over all loops; true when this reached the end.</summary>
        internal bool Goto(float to, bool fresh)
        {
            to = Math.Clamp(to, 0f, FullDuration);
            float from = position;
            if (to == from && !fresh)
            {
                return false;
            }
            bool forward = to > from || (to == from && !isBackwards);
            float p = from;
            bool include = fresh;
            while (true)
            {
                int loop = 0;
                if (duration > 0f)
                {
                    loop = forward ? (int)Math.Floor(p / duration) : (int)Math.Ceiling(p / duration) - 1;
                    if (forward && (loop + 1) * duration <= p)
                    {
                        loop++;
                    }
                    if (!forward && loop * duration >= p)
                    {
                        loop--;
                    }
                    loop = Math.Max(loops > 0 ? Math.Min(loop, loops - 1) : loop, 0);
                }
                float loopStart = loop * duration, loopEnd = (loop + 1) * duration;
                float seg = forward ? Math.Min(to, loopEnd) : Math.Max(to, loopStart);
                bool mirrored = loopType == LoopType.Yoyo && (loop & 1) == 1;
                float localFrom = p - loopStart, localTo = seg - loopStart;
                if (mirrored)
                {
                    localFrom = duration - localFrom;
                    localTo = duration - localTo;
                }
                ApplyLocal(localFrom, localTo, forward != mirrored, include);
                p = seg;
                if (duration <= 0f || (forward ? seg >= loopEnd : seg <= loopStart))
                {
                    onStepComplete?.Invoke();
                }
                if (p == to || duration <= 0f)
                {
                    break;
                }
                include = loopType == LoopType.Restart;
                if (include)
                {
                    RewindLocal(forward);
                }
            }
            position = to;
            onUpdate?.Invoke();
            if (forward && to >= FullDuration)
            {
                onComplete?.Invoke();
                return true;
            }
            return false;
        }

        /// <summary>One frame of a top-level tween.</summary>
        internal void Update(float deltaTime)
        {
            if (!active || !playing)
            {
                return;
            }
            if (target is UnityEngine.Object unityObject && unityObject == null)
            {
                KillTween(false);
                return;
            }
            bool fresh = !started || freshDirection;
            freshDirection = false;
            if (!started)
            {
                Startup();
            }
            if (!active)
            {
                return;
            }
            bool completed = Goto(isBackwards ? position - deltaTime : position + deltaTime, fresh);
            if (!isBackwards && position >= FullDuration)
            {
                playing = false;
                if (completed && autoKill)
                {
                    KillTween(false);
                }
            }
            else if (isBackwards && position <= 0f)
            {
                playing = false;
            }
        }

        internal void SetPlay(bool backwards)
        {
            if (!active || sequenceParent != null)
            {
                return;
            }
            isBackwards = backwards;
            freshDirection = true;
            playing = backwards ? position > 0f : position < FullDuration;
        }

        internal void KillTween(bool complete)
        {
            if (!active)
            {
                return;
            }
            if (complete && loops >= 0)
            {
                if (!started)
                {
                    Startup();
                }
                isBackwards = false;
                Goto(FullDuration, true);
            }
            active = false;
            playing = false;
            OnKilled();
            onKill?.Invoke();
        }

        internal virtual void OnKilled()
        {
        }
    }

    public abstract class Tweener : Tween
    {
        internal Ease ease = Ease.Unset;

        /// <summary>Reads the start values; returns the distance that a speed-based tween covers.</summary>
        internal abstract float Setup();

        internal abstract void Apply(float easedFraction);

        internal override void Startup()
        {
            float distance = Setup();
            if (isSpeedBased)
            {
                duration = duration > 0f ? distance / duration : 0f;
            }
            base.Startup();
        }

        internal override void ApplyLocal(float from, float to, bool forward, bool includeFrom)
        {
            float fraction = duration > 0f ? to / duration : (forward ? 1f : 0f);
            Apply(Core.Easing.EaseManager.Evaluate(ease, fraction));
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>A tweener over one value read and written through a getter and a setter.</summary>
    public class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> m_Getter;
        private readonly DOSetter<T> m_Setter;
        private readonly Func<T, T, float, T> m_Lerp;
        private readonly Func<T, T, bool, T> m_ResolveEnd;
        private readonly Func<T, T, float> m_Distance;
        private T m_Start, m_End;

        /// <param name="resolveEnd">Gives the end value from the start value, the given end and whether it is relative.</param>
        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, bool, T> resolveEnd, Func<T, T, float> distance)
        {
            m_Getter = getter;
            m_Setter = setter;
            m_End = endValue;
            this.duration = duration;
            m_Lerp = lerp;
            m_ResolveEnd = resolveEnd;
            m_Distance = distance;
        }

        internal override float Setup()
        {
            m_Start = m_Getter();
            m_End = m_ResolveEnd(m_Start, m_End, isRelative);
            return m_Distance(m_Start, m_End);
        }

        internal override void Apply(float easedFraction) => m_Setter(m_Lerp(m_Start, m_End, easedFraction));
    }
}
