// Part of the plain stand-in for Unity's engine API: MonoBehaviour (messages, coroutines, Invoke).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public bool useGUILayout { get; set; } = true;
        public bool runInEditMode { get; set; }

        public static void print(object message) => Debug.Log(message);

        internal override void OnEngineAwake() => Messages.Send(this, "Awake");
        internal override void OnEngineEnable() => Messages.Send(this, "OnEnable");
        internal override void OnEngineDisable() => Messages.Send(this, "OnDisable");

        // Coroutines stop when the GameObject is deactivated (not when only the behaviour is disabled).
        internal override void OnEngineHierarchyDeactivated() => PlayerLoop.StopCoroutines(this);

        internal override void OnEngineDestroy()
        {
            PlayerLoop.StopCoroutines(this);
            Messages.Send(this, "OnDestroy");
        }

        internal override void OnEngineRemoved()
        {
            PlayerLoop.StopCoroutines(this);
            PlayerLoop.CancelInvokes(this, null);
            PlayerLoop.Unregister(this);
        }

        // --- Coroutines ---

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!CanStartCoroutine()) return null;
            return PlayerLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            if (string.IsNullOrEmpty(methodName)) throw new NullReferenceException("methodName is null or empty");
            if (!CanStartCoroutine()) return null;
            MethodInfo method = null;
            object[] args = null;
            MethodInfo[] candidates = Messages.FindAll(GetType(), methodName);
            // With a value, a one-parameter method first; otherwise a parameterless one first.
            foreach (int wanted in value != null ? new[] { 1, 0 } : new[] { 0, 1 })
            {
                foreach (MethodInfo m in candidates)
                {
                    if (m.GetParameters().Length != wanted) continue;
                    method = m;
                    args = wanted == 1 ? new[] { value } : null;
                    break;
                }
                if (method != null) break;
            }
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!", this);
                return null;
            }
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, this);
                return null;
            }
            if (routine == null) return null;
            return PlayerLoop.StartCoroutine(this, routine, methodName);
        }

        bool CanStartCoroutine()
        {
            if (ReferenceEquals(m_GameObject, null) || !m_GameObject.m_ActiveCached)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!", this);
                return false;
            }
            return true;
        }

        public void StopCoroutine(IEnumerator routine) => PlayerLoop.StopCoroutine(this, c => c.m_Routine == routine);
        public void StopCoroutine(Coroutine routine) => PlayerLoop.StopCoroutine(this, c => ReferenceEquals(c, routine));
        public void StopCoroutine(string methodName) => PlayerLoop.StopCoroutine(this, c => c.m_MethodName == methodName);
        public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this);

        // --- Invoke ---

        public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0.00001f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F");
            PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke() => PlayerLoop.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => PlayerLoop.CancelInvokes(this, methodName ?? string.Empty);
        public bool IsInvoking() => PlayerLoop.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => PlayerLoop.IsInvoking(this, methodName ?? string.Empty);
    }
}
