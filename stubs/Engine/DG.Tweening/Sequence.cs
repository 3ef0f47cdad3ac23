// Stand-in for DOTween (DG.Tweening): a sequence plays the tweens and callbacks placed in it on its
// own timeline; a nested tween starts (reads its start value) when the playhead first reaches it.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private sealed class Entry
        {
            public float time;
            public Tween tween;
            public TweenCallback callback;
        }

        private readonly List<Entry> m_Entries = new List<Entry>();

        internal Sequence()
        {
        }

        internal void Add(float time, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                // A tween that is already nested or no longer active is left out silently in this
                // stub, while DOTween also leaves it out but logs a warning.
                if (tween.sequenceParent != null || !tween.active)
                {
                    return;
                }
                tween.sequenceParent = this;
                tween.sequencedPosition = time;
                if (time + tween.FullDuration > duration)
                {
                    duration = time + tween.FullDuration;
                }
            }
            int index = m_Entries.FindLastIndex(e => e.time <= time) + 1;
            m_Entries.Insert(index, new Entry { time = time, tween = tween, callback = callback });
        }

        internal override void ApplyLocal(float from, float to, bool forward, bool includeFrom)
        {
            int count = m_Entries.Count;
            for (int i = 0; i < count && active; i++)
            {
                Entry e = m_Entries[forward ? i : count - 1 - i];
                if (e.callback != null)
                {
                    bool passed = forward ? e.time > from && e.time <= to : e.time < from && e.time >= to;
                    if (passed || (includeFrom && e.time == from))
                    {
                        e.callback();
                    }
                    continue;
                }
                Tween t = e.tween;
                bool fresh = false;
                if (!t.started)
                {
                    if (!forward || to < t.sequencedPosition)
                    {
                        continue;
                    }
                    t.Startup();
                    fresh = true;
                }
                float childTo = System.Math.Clamp(to - t.sequencedPosition, 0f, t.FullDuration);
                if (childTo != t.position || fresh)
                {
                    t.Goto(childTo, fresh);
                }
            }
        }

        internal override void RewindLocal(bool toStart)
        {
            int count = m_Entries.Count;
            for (int i = 0; i < count; i++)
            {
                Tween t = m_Entries[toStart ? count - 1 - i : i].tween;
                if (t != null && t.started)
                {
                    t.Goto(toStart ? 0f : t.FullDuration, false);
                }
            }
        }

        internal override void OnKilled()
        {
            foreach (var e in m_Entries)
            {
                if (e.tween != null)
                {
                    e.tween.active = false;
                }
            }
        }
    }
}
