// Part of the plain stand-in for Unity's engine API: the player loop that the host's part steps frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // One Step is one frame: Start for behaviours not started yet, FixedUpdate (one pass), Update, coroutines and
    // Invoke timers, NavMesh agents, the enabled Animators, LateUpdate, end-of-frame coroutines, then the deferred
    // Destroy calls.
    public static partial class PlayerLoop
    {
        public const float DefaultDeltaTime = 1f / 60f;

        sealed class PendingDestroy
        {
            public Object target;
            public double time;
        }

        sealed class InvokeEntry
        {
            public MonoBehaviour target;
            public string methodName;
            public double time;
            public float repeatRate;
        }

        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static int s_Pass;
        static bool s_InStep;

        // --- Stepping ---

        public static void Step()
        {
            // Each frame advances time by a fixed amount: 1/60 s, or 1/captureFramerate when that
            // is above zero. Unity instead uses the real time elapsed since the last frame when
            // captureFramerate is zero.
            Step(Time.captureFramerate > 0 ? 1f / Time.captureFramerate : DefaultDeltaTime);
        }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step(float deltaTime)
        {
            if (s_InStep) throw new InvalidOperationException("PlayerLoop.Step was called from inside a frame.");
            s_InStep = true;
            try
            {
                Application.s_IsPlaying = true;
                Time.s_FrameCount++;
                Time.s_UnscaledDeltaTime = deltaTime;
                Time.s_UnscaledTime += deltaTime;
                Time.s_DeltaTime = deltaTime * Time.s_TimeScale;
                Time.s_Time += Time.s_DeltaTime;

                // Behaviours added during this frame join on the next one.
                MonoBehaviour[] behaviours = s_Behaviours.ToArray();

                foreach (MonoBehaviour mb in behaviours)
                {
                    if (IsRunning(mb) && !mb.m_Started)
                    {
                        mb.m_Started = true;
                        Messages.Send(mb, "Start");
                    }
                }

                // Exactly one FixedUpdate pass runs per frame, whatever the frame's deltaTime,
                // unless time is paused. Unity runs as many fixed steps as the accumulated time
                // calls for, which may be none or several. As a result, fixedTime can drift from
                // time here: when s_FixedDeltaTime is larger than deltaTime, fixedTime gains more
                // each frame than time does.
                if (Time.s_TimeScale > 0f)
                {
                    Time.s_FixedTime += Time.s_FixedDeltaTime;
                    Time.s_FixedUnscaledTime += Time.s_FixedDeltaTime / Time.s_TimeScale;
                    Time.s_InFixedTimeStep = true;
                    try
                    {
                        SendToStarted(behaviours, "FixedUpdate");
                        SimulatePhysics();
                        SimulatePhysics2D();
                        RunCoroutines(CoroutineWait.FixedUpdate);
                    }
                    finally
                    {
                        Time.s_InFixedTimeStep = false;
                    }
                }

                SendToStarted(behaviours, "Update");
                RunCoroutines(CoroutineWait.NextFrame);
                RunInvokes();
                AI.NavMeshAgent.UpdateAgents(Time.s_DeltaTime);
                Animator.UpdateAll();
                SendToStarted(behaviours, "LateUpdate");
                RunCoroutines(CoroutineWait.EndOfFrame);
                FlushDestroys();
            }
            finally
            {
                s_InStep = false;
            }
        }

        static bool IsRunning(MonoBehaviour mb) => !mb.m_Destroyed && mb.m_EnabledCalled;

        static void SendToStarted(MonoBehaviour[] behaviours, string message)
        {
            foreach (MonoBehaviour mb in behaviours)
            {
                if (IsRunning(mb) && mb.m_Started) Messages.Send(mb, message);
            }
        }

        // Destroys every scene object at once, drops all queues and puts Time and Application.isPlaying back.
        public static void Reset()
        {
            // Objects made while the others are destroyed (from OnDisable or OnDestroy) go too.
            while (SceneRoots.s_Roots.Count > 0)
                foreach (GameObject root in SceneRoots.s_Roots.ToArray()) Object.DestroyImmediate(root);
            foreach (ScriptableObject asset in ScriptableObject.s_Loaded.ToArray()) Object.DestroyImmediate(asset, true);
            s_Destroys.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Behaviours.Clear();
            s_InStep = false;
            Time.Reset();
            GUI.Reset();
            ResetValues();
            AI.NavMesh.Reset();
            ResetRendering();
            ResetPhysics();
            ResetPlatform();
            ResetInput();
            ResetPhysics2D();
            Application.s_IsPlaying = false;
        }

        // --- Deferred destroys ---

        internal static void QueueDestroy(Object target, float delay)
        {
            foreach (PendingDestroy p in s_Destroys)
            {
                if (ReferenceEquals(p.target, target) && delay <= 0f) { p.time = Math.Min(p.time, Time.s_Time); return; }
            }
            s_Destroys.Add(new PendingDestroy { target = target, time = Time.s_Time + Math.Max(0f, delay) });
        }

        // Carries out the Destroy calls that are due (those made with no delay, or whose delay has passed).
        public static void FlushDestroys()
        {
            for (int round = 0; round < 100; round++)
            {
                var due = s_Destroys.FindAll(p => p.time <= Time.s_Time + 1e-6);
                if (due.Count == 0) return;
                s_Destroys.RemoveAll(p => due.Contains(p));
                foreach (PendingDestroy p in due)
                {
                    if (!p.target.m_Destroyed) p.target.DestroyNow();
                }
            }
        }

        // --- Behaviours ---

        internal static void Register(MonoBehaviour mb) => s_Behaviours.Add(mb);
        internal static void Unregister(MonoBehaviour mb) => s_Behaviours.Remove(mb);
        internal static MonoBehaviour[] LiveBehaviours() => s_Behaviours.ToArray();

        // --- Coroutines ---

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine(owner, routine) { m_MethodName = methodName };
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        // Runs the coroutine to its next yield and notes what it waits for.
        static void Advance(Coroutine co)
        {
            if (co.m_Done) return;
            bool more;
            try
            {
                more = co.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e, co.m_Owner);
                Finish(co);
                return;
            }
            if (co.m_Done) return;
            if (!more)
            {
                Finish(co);
                return;
            }
            object current = co.m_Routine.Current;
            co.m_YieldFrame = Time.s_FrameCount;
            co.m_YieldPass = s_Pass;
            co.m_Wait = CoroutineWait.NextFrame;
            switch (current)
            {
                case null:
                    break;
                case WaitForSeconds seconds:
                    co.m_Wait = CoroutineWait.Seconds;
                    co.m_ResumeAt = Time.s_Time + seconds.m_Seconds;
                    break;
                case WaitForFixedUpdate _:
                    co.m_Wait = CoroutineWait.FixedUpdate;
                    break;
                case WaitForEndOfFrame _:
                    co.m_Wait = CoroutineWait.EndOfFrame;
                    break;
                case Coroutine other:
                    WaitFor(co, other);
                    break;
                case IEnumerator nested:
                    // Runs as a coroutine of its own that this one waits for (custom yield instructions too).
                    var child = new Coroutine(co.m_Owner, nested);
                    co.m_Child = child;
                    s_Coroutines.Add(child);
                    Advance(child);
                    WaitFor(co, child);
                    break;
                case YieldInstruction instruction:
                    co.m_Wait = CoroutineWait.Instruction;
                    co.m_Instruction = instruction;
                    break;
            }
        }

        static void WaitFor(Coroutine co, Coroutine other)
        {
            if (other.m_Done) return; // resumes next frame
            co.m_Wait = CoroutineWait.Coroutine;
            if (other.m_Waiters == null) other.m_Waiters = new List<Coroutine>();
            other.m_Waiters.Add(co);
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
            List<Coroutine> waiters = co.m_Waiters;
            co.m_Waiters = null;
            if (waiters == null) return;
            foreach (Coroutine waiter in waiters)
            {
                if (waiter.m_Done || waiter.m_Wait != CoroutineWait.Coroutine) continue;
                waiter.m_Wait = CoroutineWait.None;
                Advance(waiter);
            }
        }

        // A stopped coroutine's waiters keep waiting, as in Unity.
        static void Stop(Coroutine co)
        {
            if (co.m_Done) return;
            co.m_Done = true;
            s_Coroutines.Remove(co);
            if (co.m_Child != null) Stop(co.m_Child);
        }

        internal static void StopCoroutine(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (ReferenceEquals(co.m_Owner, owner) && match(co)) Stop(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner) => StopCoroutine(owner, c => true);

        static void RunCoroutines(CoroutineWait phase)
        {
            int pass = ++s_Pass;
            int frame = Time.s_FrameCount;
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_YieldPass == pass) continue;
                if (co.m_Owner.m_Destroyed)
                {
                    Stop(co);
                    continue;
                }
                bool ready;
                switch (co.m_Wait)
                {
                    case CoroutineWait.NextFrame:
                        ready = phase == CoroutineWait.NextFrame && co.m_YieldFrame < frame;
                        break;
                    case CoroutineWait.Seconds:
                        ready = phase == CoroutineWait.NextFrame && co.m_YieldFrame < frame && Time.s_Time + 1e-5 >= co.m_ResumeAt;
                        break;
                    case CoroutineWait.Instruction:
                        ready = phase == CoroutineWait.NextFrame && co.m_YieldFrame < frame && !co.m_Instruction.KeepWaiting;
                        break;
                    case CoroutineWait.FixedUpdate:
                        ready = phase == CoroutineWait.FixedUpdate;
                        break;
                    case CoroutineWait.EndOfFrame:
                        ready = phase == CoroutineWait.EndOfFrame;
                        break;
                    default:
                        ready = false;
                        break;
                }
                if (!ready) continue;
                co.m_Wait = CoroutineWait.None;
                co.m_Instruction = null;
                Advance(co);
            }
        }

        // --- Invoke timers ---

        internal static void AddInvoke(MonoBehaviour target, string methodName, float delay, float repeatRate)
        {
            s_Invokes.Add(new InvokeEntry { target = target, methodName = methodName, time = Time.s_Time + delay, repeatRate = repeatRate });
        }

        // methodName null: all of the target's.
        internal static void CancelInvokes(MonoBehaviour target, string methodName)
        {
            s_Invokes.RemoveAll(e => ReferenceEquals(e.target, target) && (methodName == null || e.methodName == methodName));
        }

        internal static bool IsInvoking(MonoBehaviour target, string methodName)
        {
            return s_Invokes.Exists(e => ReferenceEquals(e.target, target) && (methodName == null || e.methodName == methodName));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e)) continue;
                if (e.target.m_Destroyed)
                {
                    s_Invokes.Remove(e);
                    continue;
                }
                if (Time.s_Time + 1e-5 < e.time) continue;
                if (e.repeatRate > 0f) e.time += e.repeatRate;
                else s_Invokes.Remove(e);
                MethodInfo m = Messages.FindNoArgs(e.target.GetType(), e.methodName);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.methodName + " couldn't be called.", e.target);
                else Messages.Call(e.target, m, null);
            }
        }
    }
}
