// Compiles the USER_MK group of UserLog in for this file's calls, as a user's define would.
#define USER_MK
using System.Collections.Generic;
using elbeRo.Debugging.Console;
using elbeRo.Debugging.Logging;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class DebugConsoleTests : EngineTest
	{
		/// <summary>
		/// Reads the console's private logs list through AssetBuilder.Get.
		/// </summary>
		static List<LogMessage> Logs(LogConsole console)
		{
			return (List<LogMessage>)AssetBuilder.Get(console, "logs");
		}

		static List<string> Messages(LogConsole console)
		{
			return Logs(console).ConvertAll(log => log.message);
		}

		/// <summary>
		/// Runs one GUI pass with a key-down event, then restores a repaint event so later OnGUI
		/// calls in the test do not see the key again.
		/// </summary>
		static void Key(LogConsole console, KeyCode key)
		{
			Event.current = new Event { type = EventType.KeyDown, keyCode = key };
			console.OnGUI();
			Event.current = new Event { type = EventType.Repaint };
		}

		[Fact]
		public void LogsAppearWithTypeAndStackTrace_SelectCopyAndClear()
		{
			// The console is made before logging, so it collects both messages with their type and
			// stack trace.
			LogConsole console = new LogConsole();
			Debug.LogWarning("low fuel");
			Debug.LogError("engine failed");

			List<LogMessage> logs = Logs(console);
			Assert.Equal(new[] { "low fuel", "engine failed" }, Messages(console));
			Assert.Equal(new[] { LogType.Warning, LogType.Error }, logs.ConvertAll(log => log.type));
			Assert.Contains("LogsAppearWithTypeAndStackTrace_SelectCopyAndClear", logs[1].stackTrace);
			Assert.Equal(Color.yellow, LogMessage.GetLogMessageColor(logs[0].type));
			Assert.Equal(Color.red, LogMessage.GetLogMessageColor(LogType.Exception));

			// Copy without a selection copies nothing; a clicked log is selected and copied with its stack trace.
			GUIHost.Click("Copy");
			console.OnGUI();
			Assert.Equal(string.Empty, UnityEngine.GUIUtility.systemCopyBuffer);
			// Both clicks are handled in the same OnGUI pass: the log line is selected, and Copy
			// puts its message, a blank line and its stack trace on the clipboard.
			GUIHost.Click("engine failed");
			GUIHost.Click("Copy");
			console.OnGUI();
			Assert.Equal("engine failed\n\n" + logs[1].stackTrace, UnityEngine.GUIUtility.systemCopyBuffer);

			GUIHost.Click("Clear Log");
			console.OnGUI();
			Assert.Empty(Logs(console));

			// After Dispose the console collects nothing more.
			console.Dispose();
			Debug.Log("after dispose");
			Assert.Empty(Logs(console));
		}

		[Fact]
		public void TypedCommandRunsOnReturnOrOk_HistoryRecallsIt()
		{
			List<string> calls = new List<string>();
			LogConsole.RegisterCommand("add", args => (int.Parse(args[0]) + int.Parse(args[1])).ToString());
			// A second registration under the same name replaces the first: the result is "second"
			// and the sum never appears.
			LogConsole.RegisterCommand("add", args => { calls.Add(string.Join(",", args)); return "second"; });
			LogConsole console = new LogConsole();

			// The first pass focuses the command line; the host then types into it and presses return.
			console.OnGUI();
			Assert.Equal("commandInput", GUI.GetNameOfFocusedControl());
			GUIHost.Type("commandInput", "add 2 3");
			console.OnGUI();
			// Return runs the command, logs the echo and its result, and clears the command field.
			Key(console, KeyCode.Return);
			Assert.Equal(new[] { "Command: add 2 3", "second" }, Messages(console));
			Assert.Equal(new[] { "2,3" }, calls);
			Assert.Equal(string.Empty, AssetBuilder.Get(console, "command"));

			// An unknown command is only echoed; the up arrow recalls the last one, OK runs it.
			GUIHost.Type("commandInput", "nothing here");
			console.OnGUI();
			GUIHost.Click("OK");
			console.OnGUI();
			// History walks back from the newest entry: the first up arrow gives "nothing here"
			// and the second "add 2 3"; the down arrow steps forward again.
			Key(console, KeyCode.UpArrow);
			Key(console, KeyCode.UpArrow);
			Assert.Equal("add 2 3", AssetBuilder.Get(console, "command"));
			Key(console, KeyCode.DownArrow);
			Assert.Equal("nothing here", AssetBuilder.Get(console, "command"));
			Key(console, KeyCode.UpArrow);
			GUIHost.Click("OK");
			console.OnGUI();
			Assert.Equal(new[] { "Command: add 2 3", "second", "Command: nothing here", "Command: add 2 3", "second" }, Messages(console));
			console.Dispose();
		}

		[Fact]
		public void UserLog_OnlyTheDefinedUsersGroupLogs()
		{
			List<string> logged = new List<string>();
			Application.LogCallback listener = (message, stackTrace, type) => logged.Add(type + " " + message);
			// The listener catches every logged message and is removed before the assert, so it
			// records nothing from later tests.
			Application.logMessageReceived += listener;
			UserLog.Log_MK("mk");
			UserLog.LogError_MK("mk error");
			// USER_MK is defined at the top of this file and no other user is, so only the two _MK
			// calls reach the log, as the assert shows.
			UserLog.Log_UK("uk");
			UserLog.Log_MK2("mk2");
			Application.logMessageReceived -= listener;
			Assert.Equal(new[] { "Log mk", "Error mk error" }, logged);
		}

		class Settings
		{
			public int Speed { get; set; }
			public float Scale { get; set; }
			public bool Enabled { get; set; }
			public string Title { get; set; }
			public int ReadOnly { get { return 4; } }
		}

		[Fact]
		public void GUIUtilityFields_ParseTypedTextAndKeepValuesOtherwise()
		{
			Settings settings = new Settings { Speed = 3, Scale = 1.5f, Title = "old" };
			// Typed and clicked values are queued under the field labels before DrawProperties
			// runs; text that does not parse, as for Scale, leaves the old value, and clicking
			// Enabled turns the bool on.
			GUIHost.Type("Speed", "42");
			GUIHost.Type("Scale", "not a number");
			GUIHost.Click("Enabled");
			GUIHost.Type("Title", "new");
			elbeRo.Debugging.GUIUtility.DrawProperties(settings);
			Assert.Equal(42, settings.Speed);
			Assert.Equal(1.5f, settings.Scale);
			Assert.True(settings.Enabled);
			Assert.Equal("new", settings.Title);

			// With nothing typed, IntField returns the value it was given; unparsable text gives
			// the same result.
			Assert.Equal(7, elbeRo.Debugging.GUIUtility.IntField("Count", 7));
			GUIHost.Type("Count", "x");
			Assert.Equal(7, elbeRo.Debugging.GUIUtility.IntField("Count", 7, new GUIStyle(), new GUIStyle()));
			GUIHost.Type("Size", "2.5");
			Assert.Equal(2.5f, elbeRo.Debugging.GUIUtility.FloatField("Size", 1f));

			string[] list = { "Low", "Mid", "High" };
			// DrawList returns the entry matching the current value regardless of case, the first
			// entry for null, a clicked entry when there is one, and null for an empty list.
			Assert.Equal("Mid", elbeRo.Debugging.GUIUtility.DrawList(list, "mid"));
			Assert.Equal("Low", elbeRo.Debugging.GUIUtility.DrawList(list, null));
			GUIHost.Click("High");
			Assert.Equal("High", elbeRo.Debugging.GUIUtility.DrawList(list, "mid"));
			Assert.Null(elbeRo.Debugging.GUIUtility.DrawList(new string[0], "mid"));
		}
	}
}
