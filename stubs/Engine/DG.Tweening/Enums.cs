// Stand-in for DOTween (DG.Tweening): the enums and delegates the game names.
namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Unset uses the default ease, OutQuad.</summary>
    public enum Ease
    {
        /// <summary>
        /// Only these six eases exist here; real DOTween's Ease has many more, such as InQuad.
        /// </summary>
        Unset,
        Linear,
        OutSine,
        InOutSine,
        OutQuad,
        OutBounce,
    }

    /// <summary>
    /// Real DOTween also has LoopType.Incremental, which this stub leaves out.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public enum PathType
    {
        Linear,
        CatmullRom,
    }

    /// <summary>Only orients a path follower in the real package; positions are the same in every mode.</summary>
    public enum PathMode
    {
        Ignore,
        Full3D,
        TopDown2D,
    }
}

namespace DG.Tweening.Core.Easing
{
    using System;

    internal static class EaseManager
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine:
                    return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
                case Ease.OutBounce:
                    return OutBounce(t);
                default:
                    return -t * (t - 2);
            }
        }

        private static float OutBounce(float t)
        {
            if (t < 1 / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
