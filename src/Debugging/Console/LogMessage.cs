/*
 * Holds one captured log entry and maps its Unity log type to the colour the console draws it
 * with.
 */
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Debugging.Console
{
    public struct LogMessage
    {
        static readonly Dictionary<LogType, Color> logTypeColors = new Dictionary<LogType, Color>
        {
            { LogType.Log, Color.white },
            { LogType.Error, Color.red },
            { LogType.Exception, Color.red },
            { LogType.Assert, Color.white },
            { LogType.Warning, Color.yellow }
        };

        public string message, stackTrace;
        public LogType type;

        /// <summary>
        /// The table covers the five LogType values.
        /// </summary>
        public static Color GetLogMessageColor(LogType type)
        {
            return logTypeColors[type];
        }
    }
}
