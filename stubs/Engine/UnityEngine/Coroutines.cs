// Stand-in for the Unity engine: coroutine handles and yield instructions, run by EngineHost's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator Root;
        internal string MethodName;
        internal object wait;
        internal float resumeAt;
        internal int resumeFrame;
        internal bool done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }
    public class AsyncOperation : YieldInstruction
    {
        bool doneFlag;
        /// <summary>
        /// Nothing can add to these handlers because Unity's public completed event is absent, so
        /// Complete calls no handler.
        /// </summary>
        Action<AsyncOperation> completedHandlers;
        public virtual bool isDone => doneFlag;
        /// <summary>
        /// Stays as set until Complete makes it 1, whereas Unity updates it as the work proceeds.
        /// </summary>
        public float progress { get; protected internal set; }
        internal void Finish() => Complete();
        protected internal void Complete()
        {
            if (doneFlag) return;
            doneFlag = true;
            progress = 1f;
            var h = completedHandlers; completedHandlers = null;
            h?.Invoke(this);
        }
    }
}
