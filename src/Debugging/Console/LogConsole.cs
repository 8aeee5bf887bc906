/*
 * Shows an in-game log console: every message delivered through LogCallback.OnLogCallback is
 * stored, listed in its log-type colour, and can be selected to show and copy its stack trace. A
 * text field below runs registered commands, with up/down arrow history. RegisterCommand fills a
 * static table, so commands can be added before any console exists, and that table and the history
 * are shared by every instance. Each instance subscribes in its constructor and needs Dispose to
 * unsubscribe.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using elbeRo.Debugging.Logging;
using UnityEngine;

namespace elbeRo.Debugging.Console
{
    public class LogConsole : AbstractConsole
    {
        /// <summary>
        /// A command handler gets the words after the command name and returns text, which
        /// ExecuteCommand writes to Debug.Log.
        /// </summary>
        public delegate string CommandDelegate(params string[] args);

        /// <summary>
        /// Static and keyed by the first word of the input, matched case-sensitively by the default
        /// string comparer.
        /// </summary>
        private static Dictionary<string, CommandDelegate> consoleCommandDelegates =
            new Dictionary<string, CommandDelegate>();

        /// <summary>
        /// Executed input lines, oldest first; commandIndex points into this list for arrow-key
        /// recall and is reset to Count (one past the newest) after each execution or edit.
        /// </summary>
        private static List<string> commandStack = new List<string>();
        private static int commandIndex = 0;
        private GUIStyle logListStyle;
        private List<LogMessage> logs = new List<LogMessage>();
        private Vector2 logScrollPosition = Vector2.zero;
        private Vector2 stackTraceScrollPosition = Vector2.zero;
        /// <summary>
        /// Holds a copy of the clicked entry; it is cleared with the list so the trace panel never
        /// shows a removed entry.
        /// </summary>
        private LogMessage? selectedLog;
        private string command = string.Empty;

        public LogConsole()
        {
            LogCallback.OnLogCallback += handleLogCallback;
        }

        public override string Name
        {
            get { return "Console"; }
        }

        public override void Dispose()
        {
            LogCallback.OnLogCallback -= handleLogCallback;
        }

        /// <summary>
        /// Built on the first OnGUI pass and reused afterwards.
        /// </summary>
        public override void OnGUI()
        {
            // Initialize log list style if needed
            if (logListStyle == null)
            {
                logListStyle = new GUIStyle();
                logListStyle.normal.textColor = Color.white;
                logListStyle.fontSize = 32;
                // The hover background is a new 2x2 texture with its default pixels, so hovered
                // rows get a background.
                logListStyle.onHover.background =
                logListStyle.hover.background = new Texture2D(2, 2);
                logListStyle.padding.left =
                logListStyle.padding.right =
                logListStyle.padding.top =
                logListStyle.padding.bottom = 1;
                logListStyle.wordWrap = true;
            }

            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Clear Log"))
            {
                selectedLog = null;
                logs.Clear();
            }

            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            logScrollPosition = GUILayout.BeginScrollView(logScrollPosition, "box");
            // Each row sets its own content colour, so the original is saved and restored after
            // the loop.
            var origContentColor = GUI.contentColor;
            for (var i = 0; i < logs.Count; i++)
            {
                var log = logs[i];
                GUI.contentColor = LogMessage.GetLogMessageColor(log.type);
                if (GUILayout.Button(log.message, logListStyle))
                {
                    selectedLog = log;
                }
            }

            GUI.contentColor = origContentColor;
            GUILayout.EndScrollView();
            GUILayout.BeginHorizontal();
            // The trace panel takes a quarter of the screen height, e.g. 270 pixels on a
            // 1080-pixel screen.
            stackTraceScrollPosition = GUILayout.BeginScrollView(stackTraceScrollPosition, "box",
                GUILayout.Height(Screen.height * 0.25f));
            if (selectedLog != null && selectedLog.HasValue)
            {
                var origColor = GUI.contentColor;
                GUI.contentColor = LogMessage.GetLogMessageColor(selectedLog.Value.type);
                GUILayout.Label(selectedLog.Value.message + "\n\n" + selectedLog.Value.stackTrace,
                    GUILayout.ExpandWidth(true));
                GUI.contentColor = origColor;
            }
            else
            {
                GUILayout.Label(string.Empty, GUILayout.ExpandWidth(false));
            }

            GUILayout.EndScrollView();
            if (GUILayout.Button("Copy", GUILayout.ExpandWidth(false)))
            {
                if (selectedLog != null && selectedLog.HasValue)
                {
                    // Fully qualified because elbeRo.Debugging.GUIUtility would otherwise shadow
                    // Unity's class; if the clipboard property is not found, Copy does nothing.
                    var clipboardType = typeof(UnityEngine.GUIUtility);
                    var clipboardPropertyInfo = clipboardType.GetProperty("systemCopyBuffer",
                        BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                    if (clipboardPropertyInfo != null)
                    {
                        clipboardPropertyInfo.SetValue(null, selectedLog.Value.message + "\n\n" + selectedLog.Value.stackTrace);
                    }
                }
            }

            GUILayout.EndHorizontal();
            
            // Handle command input keys
            if (Event.current.type == EventType.KeyDown && GUI.GetNameOfFocusedControl() == "commandInput")
            {
                if (Event.current == Event.KeyboardEvent("return"))
                {
                    if (!string.IsNullOrEmpty(command))
                    {
                        ExecuteCommand(command);
                        command = string.Empty;
                        commandIndex = commandStack.Count;
                    }
                }
                else
                {
                    switch (Event.current.keyCode)
                    {
                        case KeyCode.Return:
                            if (!string.IsNullOrEmpty(command))
                            {
                                ExecuteCommand(command);
                                command = string.Empty;
                                commandIndex = commandStack.Count;
                            }

                            break;

                        case KeyCode.UpArrow:
                            // With three history entries and commandIndex 3, Up gives index 2
                            // (newest), then 1, then stays at 0. Mathf.Clamp tests the minimum
                            // first, so on an empty history the index becomes 0 and the Count
                            // check leaves the command as typed.
                            commandIndex = Mathf.Clamp(commandIndex - 1, 0, commandStack.Count - 1);
                            command = commandStack.Count > 0 && commandIndex >= 0
                                ? commandStack[commandIndex]
                                : command;
                            break;

                        case KeyCode.DownArrow:
                            // Down stops at the newest entry (Count - 1); it never returns to an
                            // empty line.
                            commandIndex = Mathf.Clamp(commandIndex + 1, 0, commandStack.Count - 1);
                            command = commandStack.Count > 0 && commandIndex >= 0
                                ? commandStack[commandIndex]
                                : command;
                            break;
                    }
                }
            }

            GUILayout.BeginHorizontal();
            GUI.SetNextControlName("commandInput");
            var newCommand = GUILayout.TextField(command, GUILayout.ExpandWidth(true));
            if (command != newCommand)
            {
                command = newCommand;
                // Any edit moves the history cursor past the end, so the next Up recalls the
                // newest command.
                commandIndex = commandStack.Count;
            }

            // When nothing has focus, the input takes focus, so typing goes straight to the
            // command line.
            if (GUI.GetNameOfFocusedControl() == string.Empty)
            {
                GUI.FocusControl("commandInput");
            }

            if (GUILayout.Button("OK", GUILayout.ExpandWidth(false)) && !string.IsNullOrEmpty(command))
            {
                ExecuteCommand(command);
                command = string.Empty;
                commandIndex = commandStack.Count;
            }

            GUILayout.EndHorizontal();
            GUI.contentColor = Color.white;
        }

        /// <summary>
        /// A second registration under the same name combines the delegates: all of them run, but
        /// Invoke returns only the last one's string.
        /// </summary>
        public static void RegisterCommand(string command, CommandDelegate commandDelegate)
        {
            if (consoleCommandDelegates.ContainsKey(command))
            {
                consoleCommandDelegates[command] += commandDelegate;
            }
            else
            {
                consoleCommandDelegates[command] = commandDelegate;
            }
        }

        private static void ExecuteCommand(string command)
        {
            Debug.Log("Command: " + command);
            // Every input is added to history, including ones whose first word matches no command;
            // unknown commands are only logged.
            commandStack.Add(command);
            var parts = command.Split(' ');
            if (parts.Length > 0)
            {
                if (consoleCommandDelegates.ContainsKey(parts[0]))
                {
                    // "spawn cube 3" gives args ["cube", "3"]; each space is a separator, so
                    // "spawn  cube" gives ["", "cube"].
                    var args = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(Regex.Split(command, " "), 1));

                    Debug.Log(consoleCommandDelegates[parts[0]].Invoke(args));
                }
            }
        }

        /// <summary>
        /// Entries are only appended, and they stay until Clear Log.
        /// </summary>
        private void handleLogCallback(string message, string stackTrace, LogType type)
        {
            logs.Add(new LogMessage()
            {
                message = message,
                stackTrace = stackTrace,
                type = type,
            });
        }
    }
}
