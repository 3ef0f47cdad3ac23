// Stand-in for the Unity engine: SpriteAtlas. Art is not shipped, so each named sprite is a blank one.
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        public string tag => name;
        public bool isVariant => false;
        public int spriteCount => sprites.Count;
        public bool CanBindTo(Sprite sprite) => sprite != null && sprites.ContainsValue(sprite);
        public Sprite GetSprite(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!sprites.TryGetValue(name, out var s) || s == null) sprites[name] = s = Sprite.Blank(name);
            return s;
        }
        public int GetSprites(Sprite[] sprites) { int n = 0; foreach (var s in this.sprites.Values) { if (n >= sprites.Length) break; sprites[n++] = s; } return n; }
        public int GetSprites(Sprite[] sprites, string name) { if (sprites.Length == 0) return 0; sprites[0] = GetSprite(name); return 1; }
    }

    public static class SpriteAtlasManager
    {
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;
        public static event Action<SpriteAtlas> atlasRegistered;
    }
}
