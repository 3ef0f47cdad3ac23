// Stand-in for DOTween (DG.Tweening): the DO* shortcuts the game calls on transforms, rect
// transforms, graphics and canvas groups. Each tween targets the component it was made on, so
// DOKill and DOTween.Kill(target) find it.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return FloatTween(() => target.anchoredPosition.x, x =>
            {
                var p = target.anchoredPosition;
                p.x = x;
                target.anchoredPosition = p;
            }, endValue, duration).SetTarget(target);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return FloatTween(() => target.anchoredPosition.y, y =>
            {
                var p = target.anchoredPosition;
                p.y = y;
                target.anchoredPosition = p;
            }, endValue, duration).SetTarget(target);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(() => target.position, v => target.position = v, endValue, duration, false).SetTarget(target);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return FloatTween(() => target.position.y, y =>
            {
                var p = target.position;
                p.y = y;
                target.position = p;
            }, endValue, duration).SetTarget(target);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return FloatTween(() => target.localPosition.x, x =>
            {
                var p = target.localPosition;
                p.x = x;
                target.localPosition = p;
            }, endValue, duration).SetTarget(target);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Vector3Tween(() => target.localScale, v => target.localScale = v,
                new Vector3(endValue, endValue, endValue), duration, false).SetTarget(target);
        }

        /// <summary>Turns through euler angles; an absolute end takes the shorter way round.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(() => target.eulerAngles, v => target.rotation = Quaternion.Euler(v.x, v.y, v.z),
                endValue, duration, true).SetTarget(target);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(() => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v.x, v.y, v.z),
                endValue, duration, true).SetTarget(target);
        }

        /// <summary>Moves the world position from where it is through the waypoints.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            // The pathMode argument is ignored in this stub. In DOTween it sets how the target is
            // oriented along the path when SetLookAt is used.
            return new PathTweener(target, path, duration, pathType).SetTarget(target);
        }

        public static Tweener DOColor(this UnityEngine.UI.Graphic target, Color endValue, float duration)
        {
            return DOTween.To(() => target.color, c => target.color = c, endValue, duration).SetTarget(target);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return FloatTween(() => target.alpha, a => target.alpha = a, endValue, duration).SetTarget(target);
        }

        /// <summary>Kills the running tweens made on this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        private static Tweener FloatTween(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return DOTween.To(getter, setter, endValue, duration);
        }

        private static Tweener Vector3Tween(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, bool angles)
        {
            return new TweenerCore<Vector3>(getter, setter, endValue, duration,
                Lerp,
                (a, b, relative) => relative ? new Vector3(a.x + b.x, a.y + b.y, a.z + b.z)
                    : angles ? new Vector3(a.x + DeltaAngle(a.x, b.x), a.y + DeltaAngle(a.y, b.y), a.z + DeltaAngle(a.z, b.z)) : b,
                Distance);
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float f) => new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);

        internal static float Distance(Vector3 a, Vector3 b)
        {
            float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }

        private static float DeltaAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f)
            {
                d -= 360f;
            }
            else if (d < -180f)
            {
                d += 360f;
            }
            return d;
        }
    }

    /// <summary>Follows a path of straight or Catmull-Rom segments at an even pace along its length.</summary>
    internal sealed class PathTweener : Tweener
    {
        private readonly Transform m_Target;
        private readonly Vector3[] m_Waypoints;
        private readonly PathType m_Type;
        private Vector3[] m_Points;
        private float[] m_Lengths;

        internal PathTweener(Transform target, Vector3[] waypoints, float duration, PathType type)
        {
            m_Target = target;
            m_Waypoints = waypoints ?? new Vector3[0];
            this.duration = duration;
            m_Type = type;
        }

        internal override float Setup()
        {
            m_Points = new Vector3[m_Waypoints.Length + 1];
            m_Points[0] = m_Target.position;
            Array.Copy(m_Waypoints, 0, m_Points, 1, m_Waypoints.Length);
            m_Lengths = new float[m_Points.Length];
            for (int i = 1; i < m_Points.Length; i++)
            {
                m_Lengths[i] = m_Lengths[i - 1] + ShortcutExtensions.Distance(m_Points[i - 1], m_Points[i]);
            }
            return m_Lengths[m_Lengths.Length - 1];
        }

        internal override void Apply(float easedFraction)
        {
            int last = m_Points.Length - 1;
            if (last == 0)
            {
                return;
            }
            float d = Math.Clamp(easedFraction, 0f, 1f) * m_Lengths[last];
            int i = 0;
            while (i < last - 1 && m_Lengths[i + 1] < d)
            {
                i++;
            }
            float segment = m_Lengths[i + 1] - m_Lengths[i];
            float u = segment > 0f ? (d - m_Lengths[i]) / segment : 1f;
            Vector3 p1 = m_Points[i], p2 = m_Points[i + 1];
            if (m_Type != PathType.CatmullRom)
            {
                m_Target.position = ShortcutExtensions.Lerp(p1, p2, u);
                return;
            }
            Vector3 p0 = m_Points[Math.Max(i - 1, 0)], p3 = m_Points[Math.Min(i + 2, last)];
            m_Target.position = new Vector3(CatmullRom(p0.x, p1.x, p2.x, p3.x, u),
                CatmullRom(p0.y, p1.y, p2.y, p3.y, u), CatmullRom(p0.z, p1.z, p2.z, p3.z, u));
        }

        private static float CatmullRom(float p0, float p1, float p2, float p3, float t)
        {
            return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t * t
                + (3f * p1 - p0 - 3f * p2 + p3) * t * t * t);
        }
    }
}
