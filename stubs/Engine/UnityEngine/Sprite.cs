// Stand-in for the Unity engine: Sprite, a rect of a texture (blank art here).
using System;

namespace UnityEngine
{
    public enum SpriteMeshType { FullRect, Tight }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public Bounds bounds => new Bounds((new Vector2(rect.width / 2f, rect.height / 2f) - pivot) / pixelsPerUnit, new Vector3(rect.width, rect.height, 0f) / pixelsPerUnit);
        public Vector2[] vertices
        {
            get
            {
                // This stub always gives the four rect corners, while Unity's Tight mesh type can
                // give more vertices that follow the sprite's shape.
                var min = -pivot / pixelsPerUnit; var max = (rect.size - pivot) / pixelsPerUnit;
                return new[] { new Vector2(min.x, min.y), new Vector2(min.x, max.y), new Vector2(max.x, max.y), new Vector2(max.x, min.y) };
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
            => Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
            // pivot is given normalized, kept in pixels as the engine does
            => new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "" };

        // A blank sprite for art that is not shipped.
        internal static Sprite Blank(string name)
        {
            var tex = new Texture2D(4, 4) { name = name };
            var s = Create(tex, new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }
    }
}
