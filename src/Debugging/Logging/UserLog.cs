namespace elbeRo.Debugging.Logging
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;

    using UnityEngine;
    using Debug = UnityEngine.Debug;

    /// <summary>
    /// This class should be used to log out information to the console for specific users.
    /// Each group of methods is only compiled in when its conditional symbol is defined.
    /// </summary>
    public static class UserLog
    {
        /// <summary>
        /// Logs out a message in the Unity console and in logfile (Only enabled when USER_UK is defined)
        /// </summary>
        [Conditional("USER_UK")]
        public static void Log_UK(object message)
        {
            Debug.Log(message.ToString());
        }

        /// <summary>
        /// Logs out a message in the Unity console and in logfile (Only enabled when USER_UK is defined)
        /// </summary>
        [Conditional("USER_UK")]
        public static void Log_UK(object message, UnityEngine.Object context)
        {
            Debug.Log(message.ToString(), context);
        }

        /// <summary>
        /// Logs out an error message in the Unity console and in logfile (Only enabled when USER_UK is defined)
        /// </summary>
        [Conditional("USER_UK")]
        public static void LogError_UK(object message)
        {
            Debug.LogError(message.ToString());
        }

        /// <summary>
        /// Logs out an error message in the Unity console and in logfile (Only enabled when USER_UK is defined)
        /// </summary>
        [Conditional("USER_UK")]
        public static void LogError_UK(object message, UnityEngine.Object context)
        {
            Debug.LogError(message.ToString(), context);
        }

        /// <summary>
        /// Logs out a warning message in the Unity console and in logfile (Only enabled when USER_UK is defined)
        /// </summary>
        [Conditional("USER_UK")]
        public static void LogWarning_UK(object message)
        {
            Debug.LogWarning(message.ToString());
        }

        /// <summary>
        /// Logs out a warning message in the Unity console and in logfile (Only enabled when USER_UK is defined)
        /// </summary>
        [Conditional("USER_UK")]
        public static void LogWarning_UK(object message, UnityEngine.Object context)
        {
            Debug.LogWarning(message.ToString(), context);
        }

        /// <summary>
        /// Logs out a message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK")]
        public static void Log_MK(string message, bool asJumpableError = true, bool logUser = true)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Logs out an error message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK")]
        public static void LogError_MK(object message)
        {
            Debug.LogError(message.ToString());
        }

        /// <summary>
        /// Logs out a warning message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK")]
        public static void LogWarning_MK(object message)
        {
            Debug.LogWarning(message.ToString());
        }

        /// <summary>
        /// Logs out a message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK2")]
        public static void Log_MK2(object message)
        {
            Debug.Log(message.ToString());
        }

        /// <summary>
        /// Logs out a message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK2")]
        public static void Log_MK2(object message, UnityEngine.Object context)
        {
            Debug.Log(message.ToString(), context);
        }

        /// <summary>
        /// Logs out an error message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK2")]
        public static void LogError_MK2(object message)
        {
            Debug.LogError(message.ToString());
        }

        /// <summary>
        /// Logs out an error message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK2")]
        public static void LogError_MK2(object message, UnityEngine.Object context)
        {
            Debug.LogError(message.ToString(), context);
        }

        /// <summary>
        /// Logs out a warning message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK2")]
        public static void LogWarning_MK2(object message)
        {
            Debug.LogWarning(message.ToString());
        }

        /// <summary>
        /// Logs out a warning message in the Unity console and in logfile
        /// </summary>
        [Conditional("USER_MK2")]
        public static void LogWarning_MK2(object message, UnityEngine.Object context)
        {
            Debug.LogWarning(message.ToString(), context);
        }

        /// <summary>
        /// Logs out a formatted message with its stack trace through Unity's internal log methods.
        /// </summary>
        private static void LogFormattedError(string message, bool jumpable = true, string user = null)
        {
            int lineNr = 0;
            string fileName = string.Empty;
            message = string.Format(user != null ? "[{1}]: {0}\n\n" : "{0}\n\n", message, user);

            message = FormatLog(message, out fileName, out lineNr);
            if (jumpable)
            {
                var method = typeof(Debug).GetMethod("LogPlayerBuildError", BindingFlags.Static | BindingFlags.Public);
                method.Invoke(null, new object[] { message, fileName, lineNr, 0 });
            }
            else
            {
                MethodInfo internalLog = typeof(Debug).GetMethod("Internal_Log", BindingFlags.Static | BindingFlags.Public);

                internalLog.Invoke(null, new object[] { 0, message, null });
            }
        }

        /// <summary>
        /// Formats and returns a log, following some specific rules.
        /// </summary>
        private static string FormatLog(string message, out string fileName, out int lineNr)
        {
            StackTrace st = new StackTrace(true);

            StackFrame[] stackFrames = st.GetFrames();
            bool first = false;
            fileName = string.Empty;
            lineNr = 0;
            int skippedTraces = 0;
            for (int i = 0; i < stackFrames.Length; i++)
            {
                var method = stackFrames[i].GetMethod();
                if (first == false)
                {
                    if (method.DeclaringType == typeof(UserLog))
                    {
                        ++skippedTraces;
                    }
                    else
                    {
                        fileName = stackFrames[i].GetFileName();
                        if (fileName != null && fileName.Contains("Assets"))
                        {
                            fileName = fileName.Remove(0, (Application.dataPath.Length - "Assets".Length));
                        }
                        lineNr = stackFrames[i].GetFileLineNumber();
                        first = true;
                        message = FormatStackTraceFrame(message, stackFrames, skippedTraces, i, method);
                    }
                }
                else
                {
                    message = FormatStackTraceFrame(message, stackFrames, skippedTraces, i, method);
                }
            }
            return message;
        }

        /// <summary>
        /// Formats a a stacktrace frame for a log.
        /// </summary>
        private static string FormatStackTraceFrame(string message, StackFrame[] stackFrames, int skippedTraces, int i, MethodBase method)
        {
            StringBuilder stringMsg = new StringBuilder(message);

            int traceIndex = i - (skippedTraces - 1);
            var parameters = method.GetParameters();
            string parameterString = string.Empty;
            for (int para = 0; para < parameters.Length; para++)
            {
                parameterString += string.Format("{0} {1}", parameters[para].ParameterType.Name, parameters[para].Name);

                if (para < parameters.Length - 1)
                {
                    parameterString += ", ";
                }
            }

            var lineFileName = stackFrames[i].GetFileName();
            if (lineFileName != null && lineFileName.Contains("Assets"))
            {
                lineFileName = lineFileName.Remove(0, (Application.dataPath.Length - "Assets".Length));
            }

            string color = "blue";
            color = "cyan";

            stringMsg.AppendFormat("{0}:\t<color={4}><b>{1}.{2}</b> ({3})</color> \n\t\t", traceIndex.ToString().PadLeft(2), method.DeclaringType.FullName, method.Name, parameterString, color);
            stringMsg.AppendFormat(lineFileName != null ? "(at {0}:<color={2}><b>{1}</b></color>)\n\n" : "(internal library call)\n\n", lineFileName, stackFrames[i].GetFileLineNumber(), color);

            return stringMsg.ToString();
        }
    }
}
