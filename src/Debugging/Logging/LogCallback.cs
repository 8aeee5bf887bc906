/*
 * Passes each message the engine logs (Application.logMessageReceived), with its stack trace and
 * type, on to the listeners of OnLogCallback.
 */
using UnityEngine;

namespace elbeRo.Debugging.Logging
{
    public static class LogCallback
    {
        public static event Application.LogCallback OnLogCallback;

        static LogCallback()
        {
            Application.logMessageReceived += HandleLog;
        }

        private static void HandleLog(string message, string stackTrace, LogType type)
        {
            if (OnLogCallback != null)
            {
                OnLogCallback(message, stackTrace, type);
            }
        }
    }
}
