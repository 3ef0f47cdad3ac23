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
        int state;
        public void Update(float deltaTime) { }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public bool isPaused { get; private set; }
        public void Play(bool withChildren) { playing = true; isPaused = false; }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { }
    }
}
