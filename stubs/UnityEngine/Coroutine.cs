// Stand-ins for Unity's coroutine handle and yield instructions (WaitForSeconds on game time, WaitForEndOfFrame,
// WaitForFixedUpdate, CustomYieldInstruction, AsyncOperation) that EngineLoop resumes.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Time, EndOfFrame, FixedUpdate, Child, Custom, Async }
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal Wait wait;
        internal int frame;
        internal float until;
        internal Coroutine waitingOn;
        internal bool nested;   // made from an IEnumerator its parent yielded: stops with the parent
        internal CustomYieldInstruction custom;
        internal AsyncOperation async;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // A yield instruction that keeps the coroutine waiting while keepWaiting is true (checked once a frame).
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool m_done;
        Action<AsyncOperation> m_completed;
        public virtual bool isDone { get { return m_done; } }
        public virtual float progress { get { return m_done ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else m_completed += value; }
            remove { m_completed -= value; }
        }
        // Marks the operation finished and calls its completed handlers.
        protected internal void SetDone()
        {
            if (m_done) return;
            m_done = true;
            Action<AsyncOperation> c = m_completed;
            m_completed = null;
            if (c != null) c(this);
        }
    }
}
