// Stand-in for the Unity engine: SpriteAtlas. Art is not shipped, so each named sprite is a blank one.
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        public Sprite GetSprite(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!sprites.TryGetValue(name, out var s) || s == null) sprites[name] = s = Sprite.Blank(name);
            return s;
        }
    }
}
