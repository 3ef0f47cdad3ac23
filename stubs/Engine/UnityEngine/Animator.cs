// Stand-in for the Unity engine: Animator, Animation and ParticleSystem. They keep their parameters and
// play state; no animation is sampled and no particle is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }
    public sealed class AnimationClip : Object { public float length { get; set; } public bool legacy { get; set; } }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        int state;
        public static int StringToHash(string name) => name == null ? 0 : Shader.PropertyToID("anim:" + name);
        public void Update(float deltaTime) { }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public bool isPaused { get; private set; }
        public float time { get; set; }
        public void Play(bool withChildren) { playing = true; isPaused = false; }
        public void Stop(bool withChildren) { playing = false; time = 0f; }
        public void Pause(bool withChildren) => isPaused = true;
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { }
    }
}
