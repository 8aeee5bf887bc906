// Part of the plain stand-in for Unity's engine API: Coroutine and the yield instructions PlayerLoop understands.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        // A stand-in instruction that waits (e.g. an async operation) overrides this; checked once per frame.
        internal virtual bool KeepWaiting => false;
    }

    internal enum CoroutineWait
    {
        None,
        NextFrame,
        Seconds,
        FixedUpdate,
        EndOfFrame,
        Coroutine,
        Instruction
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal string m_MethodName;
        internal bool m_Done;
        internal Coroutine m_Child;             // a nested IEnumerator run for this one, stopped with it
        internal List<Coroutine> m_Waiters;     // coroutines that yielded this one
        internal CoroutineWait m_Wait;
        internal double m_ResumeAt;
        internal YieldInstruction m_Instruction;
        internal int m_YieldFrame;
        internal int m_YieldPass;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double m_WaitUntil = -1;

        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                // Reads the stub's Time.s_UnscaledTime where Unity's WaitForSecondsRealtime reads
                // Time.realtimeSinceStartup, and it ends the wait up to 1e-6 seconds early. As in
                // Unity, the end time is fixed on the first check and reset once the wait ends.
                if (m_WaitUntil < 0) m_WaitUntil = Time.s_UnscaledTime + waitTime;
                bool wait = Time.s_UnscaledTime < m_WaitUntil - 1e-6;
                if (!wait) Reset();
                return wait;
            }
        }

        public override void Reset() { m_WaitUntil = -1; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }
}
