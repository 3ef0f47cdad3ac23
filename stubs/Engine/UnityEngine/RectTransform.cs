// Stand-in for the Unity engine: RectTransform (anchors, pivot, size; the local position follows the anchored position in the parent's rect).
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Edge { Left, Right, Top, Bottom }
        public enum Axis { Horizontal, Vertical }

        Vector2 anchorMinV = new Vector2(0.5f, 0.5f), anchorMaxV = new Vector2(0.5f, 0.5f), pivotV = new Vector2(0.5f, 0.5f);
        Vector2 anchoredPos, sizeDeltaV = new Vector2(100f, 100f);

        public Vector2 anchorMin { get => anchorMinV; set { anchorMinV = value; Changed(); } }
        public Vector2 anchorMax { get => anchorMaxV; set { anchorMaxV = value; Changed(); } }
        public Vector2 pivot { get => pivotV; set { pivotV = value; Changed(); } }
        public Vector2 sizeDelta { get => sizeDeltaV; set { sizeDeltaV = value; Changed(); } }
        public Vector2 anchoredPosition { get => anchoredPos; set { anchoredPos = value; hasChanged = true; } }
        public override Vector3 localPosition
        {
            get { var r = AnchorReference(); return new Vector3(r.x + anchoredPos.x, r.y + anchoredPos.y, localPos.z); }
            set { var r = AnchorReference(); anchoredPos = new Vector2(value.x - r.x, value.y - r.y); localPos.z = value.z; hasChanged = true; }
        }
        public Vector2 offsetMin
        {
            get => anchoredPos - Vector2.Scale(sizeDeltaV, pivotV);
            set
            {
                var d = value - offsetMin;
                sizeDeltaV -= d;
                anchoredPos += Vector2.Scale(d, Vector2.one - pivotV);
                Changed();
            }
        }
        public Vector2 offsetMax
        {
            get => anchoredPos + Vector2.Scale(sizeDeltaV, Vector2.one - pivotV);
            set
            {
                var d = value - offsetMax;
                sizeDeltaV += d;
                anchoredPos += Vector2.Scale(d, pivotV);
                Changed();
            }
        }
        public Rect rect
        {
            get
            {
                var size = Vector2.Scale(ParentSize(), anchorMaxV - anchorMinV) + sizeDeltaV;
                return new Rect(-pivotV.x * size.x, -pivotV.y * size.y, size.x, size.y);
            }
        }

        Vector2 ParentSize() => parentT is RectTransform p ? p.rect.size : Vector2.zero;
        Vector2 AnchorReference()
        {
            if (!(parentT is RectTransform p)) return Vector2.zero;
            var r = p.rect;
            return new Vector2(r.x + r.width * Mathf.LerpUnclamped(anchorMinV.x, anchorMaxV.x, pivotV.x),
                r.y + r.height * Mathf.LerpUnclamped(anchorMinV.y, anchorMaxV.y, pivotV.y));
        }
        void Changed()
        {
            hasChanged = true;
            if (go != null && !destroyed) EngineHost.SendToTree(go, "OnRectTransformDimensionsChange");
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            var sd = sizeDeltaV;
            sd[i] = size - ParentSize()[i] * (anchorMaxV[i] - anchorMinV[i]);
            sizeDelta = sd;
        }
        /// <summary>
        /// A null array or one shorter than four throws here, while Unity logs an error and returns
        /// without writing any corner.
        /// </summary>
        public void GetLocalCorners(Vector3[] corners)
        {
            var r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin, 0f);
            corners[1] = new Vector3(r.xMin, r.yMax, 0f);
            corners[2] = new Vector3(r.xMax, r.yMax, 0f);
            corners[3] = new Vector3(r.xMax, r.yMin, 0f);
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (int i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
        }

        internal override void CopyValuesTo(Transform dst)
        {
            base.CopyValuesTo(dst);
            if (dst is RectTransform r)
            {
                r.anchorMinV = anchorMinV; r.anchorMaxV = anchorMaxV; r.pivotV = pivotV;
                r.anchoredPos = anchoredPos; r.sizeDeltaV = sizeDeltaV;
            }
        }
    }
}
