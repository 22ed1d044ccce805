// Stand-in for Unity's coroutine types (Coroutine, yield instructions) and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    // A running coroutine; the frame loop (EngineHost) steps it when what it waits for has happened.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object wait;              // what the last yield returned
        internal int frame;                // the frame of that yield
        internal float until;              // WaitForSeconds: scaled time to resume at
        internal int fixedStep;            // WaitForFixedUpdate: the fixed step count at the yield
        internal bool endOfFramePhase;     // yielded WaitForEndOfFrame during the end-of-frame phase
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        bool done;
        float prog;
        public virtual bool isDone { get { return done; } }
        public virtual float progress { get { return prog; } }
        public bool allowSceneActivation { get; set; } = true;
        Action<AsyncOperation> onCompleted;

        /// <summary>As in Unity, a handler added after completion runs at once.</summary>
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else onCompleted += value; }
            remove { onCompleted -= value; }
        }

        internal void SetProgress(float p) { prog = p; }

        internal void Complete()
        {
            done = true;
            prog = 1f;
            onCompleted?.Invoke(this);
        }
    }
}
