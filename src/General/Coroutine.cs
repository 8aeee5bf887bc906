using System;
using System.Collections;
using UnityEngine;

namespace elbeRo.General
{
    /// <summary>
    /// Runs an IEnumerator as a coroutine without an owning MonoBehaviour, on a hidden runner that
    /// lives across scene loads.
    /// </summary>
    public class Coroutine
    {
        private sealed class Runner : MonoBehaviour
        {
        }

        private static Runner runner;

        private readonly IEnumerator routine;
        private readonly Action onComplete;
        private UnityEngine.Coroutine handle;

        private Coroutine(IEnumerator routine, Action onComplete)
        {
            this.routine = routine;
            this.onComplete = onComplete;
        }

        /// <summary>
        /// Creates the coroutine; it starts at once unless autoStart is false, and onComplete runs
        /// when the routine has run to its end.
        /// </summary>
        public static Coroutine Create(IEnumerator routine, bool autoStart = true, Action onComplete = null)
        {
            Coroutine coroutine = new Coroutine(routine, onComplete);
            if (autoStart)
            {
                if (!runner)
                {
                    GameObject host = new GameObject("Coroutine Runner");
                    host.hideFlags = HideFlags.HideAndDontSave;
                    UnityEngine.Object.DontDestroyOnLoad(host);
                    runner = host.AddComponent<Runner>();
                }
                coroutine.handle = runner.StartCoroutine(coroutine.Run());
            }
            return coroutine;
        }

        private IEnumerator Run()
        {
            while (routine.MoveNext())
            {
                yield return routine.Current;
            }
            handle = null;
            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Stops the coroutine where it stands.
        /// </summary>
        public void KillCoroutine()
        {
            if (handle != null && runner)
            {
                runner.StopCoroutine(handle);
            }
            handle = null;
        }
    }
}
