// Stand-in for the Unity engine: Animator, Animation and ParticleSystem. They keep their parameters and
// play state; no animation is sampled and no particle is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }
    public sealed class AnimationClip : Object { public float length { get; set; } public bool legacy { get; set; } }
    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; set; }
        public float length { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        int state;
        public float speed { get; set; } = 1f;
        public static int StringToHash(string name) => name == null ? 0 : Shader.PropertyToID("anim:" + name);
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => state = StringToHash(stateName);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) => state = stateNameHash;
        public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
        public float GetFloat(string name) => parameters.TryGetValue(StringToHash(name), out var v) && v is float f ? f : 0f;
        public void Update(float deltaTime) { }
    }

    public sealed class Animation : Behaviour, System.Collections.IEnumerable
    {
        string playing;
        public AnimationClip clip { get; set; }
        public bool isPlaying => playing != null;
        public bool Play() { playing = clip != null ? clip.name : ""; return true; }
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop() => playing = null;
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) => playing == name;
        public System.Collections.IEnumerator GetEnumerator() { yield break; }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public bool isPaused { get; private set; }
        public float time { get; set; }
        public void Play() => Play(true);
        public void Play(bool withChildren) { playing = true; isPaused = false; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; time = 0f; }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) => isPaused = true;
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { }
    }
}
