/*
 * Checks the value actions and conditions of the state machine, covering math, vectors,
 * quaternions, strings, random draws, time, debugging, application info, scenes, player prefs and
 * the handheld. Each test builds states on a fresh asset, spawns a runner and reads parameters
 * back from it. Actions run when their state is entered, and those flagged everyFrame run again on
 * each PlayerLoop.Step. A transition is taken on a step once every condition on it holds. Helpers
 * set serialized fields from name/value pairs and create each named parameter once, so a name
 * reused across actions shares one value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.GameObjectStateMachine.Transitions;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Conditions;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using MathA = elbeRo.StateMachine.Actions.Math;
using V2 = elbeRo.StateMachine.Actions.Vector2;
using V3 = elbeRo.StateMachine.Actions.Vector3;
using Q = elbeRo.StateMachine.Actions.Quaternion;
using Str = elbeRo.StateMachine.Actions.String;
using StrC = elbeRo.StateMachine.Conditions.String;
using Rnd = elbeRo.StateMachine.Actions.Random;
using TimeA = elbeRo.StateMachine.Actions.Time;
using Dbg = elbeRo.StateMachine.Actions.Debugging;
using App = elbeRo.StateMachine.Actions.Application;
using AppC = elbeRo.StateMachine.Conditions.Application;
using SceneA = elbeRo.StateMachine.Actions.Scene;
using Prefs = elbeRo.StateMachine.Actions.PlayerPrefs;

namespace elbeRo.Tests
{
	public class ValuesTests : EngineTest
	{
		/// <summary>
		/// xUnit builds a new class instance per test, so each test starts from its own empty
		/// asset.
		/// </summary>
		readonly AssetBuilder asset;

		public ValuesTests()
		{
			asset = new AssetBuilder("Values");
		}

		// An action or condition whose fields are set from name/value pairs, as the serializer would.
		static T With<T>(T target, object[] fields)
		{
			// An odd index holds the value for the field named just before it; the array must hold
			// whole pairs.
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(target, (string)fields[i], fields[i + 1]);
			return target;
		}

		T Act<T>(State state, params object[] fields) where T : SerializedAction => With(asset.Action<T>(state), fields);

		T When<T>(Transition transition, params object[] fields) where T : SerializedCondition => With(asset.Condition<T>(transition), fields);

		/// <summary>
		/// Keyed by parameter name. The first request adds the parameter with its type, and later
		/// requests for the same name reuse it whatever type they pass.
		/// </summary>
		readonly Dictionary<string, SerializedParameter> parameters = new Dictionary<string, SerializedParameter>();

		// A reference to the named parameter, added on first use.
		T Ref<T>(string name, ParameterType type) where T : AbstractParameter
		{
			if (!parameters.ContainsKey(name)) parameters[name] = asset.Parameter(name, type);
			return AssetBuilder.Ref<T>(parameters[name]);
		}

		FloatParameter F(string name) => Ref<FloatParameter>(name, ParameterType.Float);
		IntParameter I(string name) => Ref<IntParameter>(name, ParameterType.Int);
		StringParameter S(string name) => Ref<StringParameter>(name, ParameterType.String);
		Vector2Parameter V2P(string name) => Ref<Vector2Parameter>(name, ParameterType.Vector2);
		Vector3Parameter V3P(string name) => Ref<Vector3Parameter>(name, ParameterType.Vector3);
		QuaternionParameter QP(string name) => Ref<QuaternionParameter>(name, ParameterType.Quaternion);
		BoolParameter B(string name) => Ref<BoolParameter>(name, ParameterType.Bool);

		[Fact]
		public void MathActions_OnEnterOnceOrEveryFrame()
		{
			State state = asset.State("Count");
			// Add runs on entry and on each step, writing back into counter: 0 + 1 = 1 at spawn,
			// then 4 after three steps. Multiply comes after it and runs only on entry, so it sees
			// 1 and stores 10.
			Act<MathA.Add>(state, "a", F("counter"), "b", (FloatParameter)1f, "result", F("counter"), "everyFrame", true);
			Act<MathA.Multiply>(state, "a", F("counter"), "b", (FloatParameter)10f, "result", F("once"));
			Act<MathA.Clamp>(state, "value", (FloatParameter)2.5f, "min", (FloatParameter)0f, "max", (FloatParameter)10f, "result", F("clamped"));
			// 2³ = 8 each frame; the result stays the same.
			Act<MathA.Pow>(state, "value", (FloatParameter)2f, "power", (FloatParameter)3f, "result", F("cube"), "everyFrame", true);
			// Ceil of 1.2 gives 2.
			Act<MathA.CeilToInt>(state, "value", (FloatParameter)1.2f, "result", I("ceil"));
			// ticks goes to 1 on entry, then rises by one on each of the three steps, reaching 4.
			Act<MathA.PostIncrement>(state, "value", I("ticks"), "everyFrame", true);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal(1f, runner.GetFloat("counter"));
			PlayerLoop.Step(3);

			Assert.Equal(4f, runner.GetFloat("counter"));
			Assert.Equal(10f, runner.GetFloat("once"));
			Assert.Equal(2.5f, runner.GetFloat("clamped"));
			Assert.Equal(8f, runner.GetFloat("cube"));
			Assert.Equal(2, runner.GetInt("ceil"));
			Assert.Equal(4, runner.GetInt("ticks"));
		}

		[Fact]
		public void VectorAndQuaternionActions()
		{
			State state = asset.State("Vectors");
			// (3, 4) has magnitude √(9 + 16) = 5.
			Act<V2.Set>(state, "x", (FloatParameter)3f, "y", (FloatParameter)4f, "result", V2P("flat"));
			Act<V2.GetMagnitude>(state, "vector", V2P("flat"), "result", F("length"));
			// Carries (3, 4) over with z 0.
			Act<V3.FromVector2>(state, "vector", V2P("flat"), "result", V3P("raised"));
			Act<V3.Set>(state, "x", (FloatParameter)1f, "y", (FloatParameter)2f, "z", (FloatParameter)3f, "result", V3P("point"));
			// right × up = (0, 0, 1), so (1, 2, 3) + (0, 0, 1) gives the asserted (1, 2, 4).
			Act<V3.Cross>(state, "a", (Vector3Parameter)Vector3.right, "b", (Vector3Parameter)Vector3.up, "result", V3P("normal"));
			Act<V3.Add>(state, "a", V3P("point"), "b", V3P("normal"), "result", V3P("sum"));
			Act<V3.ToVector3>(state, "vector", V3P("sum"), "result", V3P("copy"));
			// y and w equal the sine and cosine of 45°, which is a 90° turn about y, so its angle
			// to identity is 90. Euler(0, 90, 0) builds the same rotation, so the two differ by
			// about 0.
			Act<Q.Set>(state, "x", (FloatParameter)0f, "y", (FloatParameter)0.70710677f, "z", (FloatParameter)0f, "w", (FloatParameter)0.70710677f, "result", QP("turn"));
			Act<Q.Angle>(state, "from", QP("turn"), "to", (QuaternionParameter)Quaternion.identity, "result", F("angle"));
			Act<Q.Euler>(state, "euler", (Vector3Parameter)new Vector3(0f, 90f, 0f), "result", QP("euler"));

			GameObjectRuntime runner = Spawn(asset.Controller);

			Assert.Equal(5f, runner.GetFloat("length"));
			Assert.Equal(new Vector3(1f, 2f, 4f), runner.GetVector3("sum"));
			Assert.Equal(new Vector3(3f, 4f, 0f), runner.GetVector3("raised"));
			Assert.Equal(new Vector3(1f, 2f, 4f), runner.GetVector3("copy"));
			Assert.Equal(90f, runner.GetFloat("angle"), 3);
			Assert.Equal(0f, Quaternion.Angle(runner.GetQuaternion("turn"), runner.GetQuaternion("euler")), 2);
		}

		[Fact]
		public void StringActionsAndConditions()
		{
			State build = asset.State("Build");
			State done = asset.State("Done");
			Act<Str.Concat>(build, "a", (StringParameter)"Hello ", "b", (StringParameter)"World", "result", S("text"));
			// Actions run in order, so later ones read "Hello There" after World is replaced and
			// the result is written back into text.
			Act<Str.Substitude>(build, "string", S("text"), "key", (StringParameter)"World", "value", (StringParameter)"There", "result", S("text"));
			// An empty key leaves the string unchanged, as the "same" assert shows.
			Act<Str.Substitude>(build, "string", S("text"), "key", (StringParameter)"", "value", (StringParameter)"x", "result", S("same"));
			Act<Str.ToUpper>(build, "string", S("text"), "result", S("upper"));
			// "Hello There" is 11 characters. Substring from 6 keeps "There", and Remove from 5
			// keeps "Hello".
			Act<Str.Length>(build, "string", S("text"), "result", I("length"));
			Act<Str.Substring>(build, "string", S("text"), "startIndex", (IntParameter)6, "result", S("rest"));
			Act<Str.Remove>(build, "string", S("text"), "startIndex", (IntParameter)5, "result", S("head"));
			Transition next = asset.Transition(build, done);
			// All three conditions hold once the build actions have run, so the first step takes
			// the runner to Done.
			When<StrC.StartsWith>(next, "string", S("text"), "value", (StringParameter)"Hello");
			When<StrC.Contains>(next, "string", S("upper"), "value", (StringParameter)"THERE");
			When<StrC.IsNullOrEmpty>(next, "string", S("text"), "isNullOrEmpty", false);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal("Hello There", runner.GetString("text"));
			Assert.Equal("Hello There", runner.GetString("same"));
			Assert.Equal(11, runner.GetInt("length"));
			Assert.Equal("There", runner.GetString("rest"));
			Assert.Equal("Hello", runner.GetString("head"));
			PlayerLoop.Step();
			Assert.Equal("Done", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void RandomActionsStayInRangeAndRedrawEveryFrame()
		{
			State state = asset.State("Roll");
			// max is excluded, so only 0, 1 and 2 come up. Sixty draws are enough for the test to
			// expect all three.
			Act<Rnd.RandomRangeInt>(state, "min", (IntParameter)0, "max", (IntParameter)3, "store", I("die"), "everyFrame", true);
			Act<Rnd.RandomValue>(state, "store", F("value"), "everyFrame", true);
			Act<Rnd.InsideCircle>(state, "result", V2P("spot"), "radius", (FloatParameter)2f, "everyFrame", true);
			// Drawn once on entry, and checked below only as a unit quaternion with squared
			// components summing to 1.
			Act<Rnd.Rotation>(state, "result", QP("spin"));
			Act<Rnd.OnSphere>(state, "result", V3P("shell"), "radius", (FloatParameter)2f, "everyFrame", true);
			Act<Rnd.InsideSphere>(state, "result", V3P("ball"), "radius", (FloatParameter)2f, "everyFrame", true);

			GameObjectRuntime runner = Spawn(asset.Controller);
			HashSet<int> faces = new HashSet<int>();
			HashSet<float> values = new HashSet<float>();
			HashSet<float> depths = new HashSet<float>();
			// Over 50 distinct values out of 60 frames show the draws are redrawn each frame
			// rather than held.
			for (int i = 0; i < 60; i++)
			{
				PlayerLoop.Step();
				faces.Add(runner.GetInt("die"));
				values.Add(runner.GetFloat("value"));
				Assert.InRange(runner.GetFloat("value"), 0f, 1f);
				Assert.True(runner.GetVector2("spot").magnitude <= 2f);
				Assert.Equal(2f, runner.GetVector3("shell").magnitude, 4);
				Assert.True(runner.GetVector3("ball").magnitude <= 2f);
				depths.Add(runner.GetVector3("ball").z);
			}
			Assert.Equal(new[] { 0, 1, 2 }, new SortedSet<int>(faces));
			Assert.True(values.Count > 50);
			Assert.True(depths.Count > 50);
			Quaternion spin = runner.GetQuaternion("spin");
			Assert.Equal(1f, spin.x * spin.x + spin.y * spin.y + spin.z * spin.z + spin.w * spin.w, 4);
		}

		[Fact]
		public void TimeActionsReadDeltaTimesAndSetTimeScale()
		{
			State state = asset.State("Slow");
			Act<TimeA.SetTimeScale>(state, "timeScale", (FloatParameter)0.5f);
			// With unscaled false, the 1/60 s frame is scaled by 0.5 to 1/120 s. The next action
			// leaves unscaled unset and reads the raw 1/60 s.
			Act<TimeA.GetDeltaTime>(state, "store", F("scaled"), "unscaled", false, "everyFrame", true);
			Act<TimeA.GetDeltaTime>(state, "store", F("unscaled"), "everyFrame", true);
			// Reads 0.02 even with the time scale at 0.5, as asserted.
			Act<TimeA.GetFixedDeltaTime>(state, "store", F("fixed"), "unscaled", false);

			GameObjectRuntime runner = Spawn(asset.Controller);
			PlayerLoop.Step(1f / 60f);

			Assert.Equal(0.5f, Time.timeScale);
			Assert.Equal(1f / 120f, runner.GetFloat("scaled"), 5);
			Assert.Equal(1f / 60f, runner.GetFloat("unscaled"), 5);
			Assert.Equal(0.02f, runner.GetFloat("fixed"), 5);
		}

		[Fact]
		public void DebugActionsLogAndDebugBuildAndPowerOfTwoConditions()
		{
			List<string> logs = new List<string>();
			// Each entry records the log type and message, e.g. "Warning: hits 8", so the order of
			// entries can be compared.
			Application.LogCallback onLog = (condition, stack, type) => logs.Add(type + ": " + condition);
			Application.logMessageReceived += onLog;
			try
			{
				State state = asset.State("Log");
				State debug = asset.State("Debug");
				State power = asset.State("Power");
				// Default of 8 for hits, so the first formatted message reads "hits 8" on entry.
				I("hits").Parameter.DefaultIntValue = 8;
				Act<Dbg.Log>(state, "logType", LogType.Warning, "message", "hits {0}", "objects", new AbstractParameter[] { I("hits") });
				Act<Dbg.Log>(state, "logType", LogType.Log, "message", "plain", "objects", new AbstractParameter[0]);
				Act<Dbg.DrawLine>(state, "start", (Vector3Parameter)Vector3.zero, "end", (Vector3Parameter)Vector3.one, "everyFrame", true);
				Act<Dbg.Log>(debug, "logType", LogType.Log, "message", "now {0}", "objects", new AbstractParameter[] { I("hits") });
				// sure is never set and defaults to false, so this assert logs "unsure". The next
				// assert has a true condition and logs nothing.
				Act<Dbg.Assert>(debug, "condition", B("sure"), "message", "unsure");
				Act<Dbg.Assert>(debug, "condition", (BoolParameter)true, "message", "sure");
				// IsDebugBuild has no fields and holds in this run, so the first step moves to
				// Debug, whose log then reads the updated 5.
				When<elbeRo.StateMachine.Conditions.Debugging.IsDebugBuild>(asset.Transition(state, debug));
				Transition odd = asset.Transition(debug, power);
				// 5 and 6 are not powers of two, so Debug holds. 16 is, and the next step reaches
				// Power.
				When<elbeRo.StateMachine.Conditions.Math.IsPowerOfTwo>(odd, "value", I("hits"));

				GameObjectRuntime runner = Spawn(asset.Controller);
				Assert.Equal(new[] { "Warning: hits 8", "Log: plain" }, logs);
				runner.SetInt("hits", 5);
				PlayerLoop.Step();
				Assert.Equal("Debug", runner.Runtime.State.UniqueName);
				Assert.Equal(new[] { "Warning: hits 8", "Log: plain", "Log: now 5", "Assert: unsure" }, logs);
				runner.SetInt("hits", 6);
				PlayerLoop.Step();
				Assert.Equal("Debug", runner.Runtime.State.UniqueName);
				runner.SetInt("hits", 16);
				PlayerLoop.Step();
				Assert.Equal("Power", runner.Runtime.State.UniqueName);
			}
			finally
			{
				// Unsubscribed in finally so later tests do not add to this list.
				Application.logMessageReceived -= onLog;
			}
		}

		[Fact]
		public void ApplicationActionsAndConditions()
		{
			State state = asset.State("Read");
			State offline = asset.State("Offline");
			Act<App.GetVersion>(state, "version", S("version"));
			Act<App.GetProductName>(state, "productName", S("product"));
			Act<App.GetIdentifier>(state, "indentifier", S("id"));
			Act<App.GetPersistentDataPath>(state, "persistentDataPath", S("persistent"));
			Act<App.GetDataPath>(state, "dataPath", S("data"));
			// Set runs before Get in the same state, so fps reads back 30.
			Act<App.SetTargetFrameRate>(state, "targetFrameRate", (IntParameter)30);
			Act<App.GetTargetFrameRate>(state, "targetFrameRate", I("fps"));
			Transition lost = asset.Transition(state, offline);
			// Every condition must hold at once. Losing focus alone keeps Read, and Offline is
			// reached only once reachability is also NotReachable. That shows the mobile and
			// editor checks already hold here.
			When<AppC.IsFocused>(lost, "isFocused", false);
			When<AppC.IsInternetReachable>(lost, "reachability", NetworkReachability.NotReachable);
			When<AppC.IsMobilePlatform>(lost, "isMobilePlatform", false);
			When<AppC.IsEditor>(lost);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal(Application.version, runner.GetString("version"));
			Assert.Equal(Application.productName, runner.GetString("product"));
			Assert.Equal(Application.identifier, runner.GetString("id"));
			Assert.Equal(Application.persistentDataPath, runner.GetString("persistent"));
			Assert.Equal(Application.dataPath, runner.GetString("data"));
			Assert.Equal(30, runner.GetInt("fps"));

			Application.isFocused = false;
			PlayerLoop.Step();
			Assert.Equal("Read", runner.Runtime.State.UniqueName);
			Application.internetReachability = NetworkReachability.NotReachable;
			PlayerLoop.Step();
			Assert.Equal("Offline", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void CaptureScreenshotWritesANewNumberedFileEachTime()
		{
			// HOME is pointed at a temporary folder that has a Pictures subfolder, so the captures
			// are written there. The finally block restores HOME and deletes the folder.
			string home = Environment.GetEnvironmentVariable("HOME");
			string temp = Path.Combine(Path.GetTempPath(), "elbeRo-shots-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(temp, "Pictures"));
			Environment.SetEnvironmentVariable("HOME", temp);
			try
			{
				State first = asset.State("First");
				State second = asset.State("Second");
				Act<App.CaptureScreenshot>(first, "path", S("path"));
				Act<App.CaptureScreenshot>(second, "path", S("path2"));
				GameObjectRuntime runner = Spawn(asset.Controller);
				runner.Play("Second");

				// The first capture is numbered 001 and the second 002, both under a folder named
				// after the product.
				Assert.EndsWith(Application.productName + "\\Screenshot_001.png", runner.GetString("path"));
				Assert.EndsWith(Application.productName + "\\Screenshot_002.png", runner.GetString("path2"));
				Assert.True(File.Exists(runner.GetString("path")));
				Assert.True(File.Exists(runner.GetString("path2")));
			}
			finally
			{
				Environment.SetEnvironmentVariable("HOME", home);
				Directory.Delete(temp, true);
			}
		}

		[Fact]
		public void SceneActionsLoadByNameAndReadTheActiveScene()
		{
			// Registers Level so LoadScene can find it by name.
			SceneManager.RegisterScene("Level");
			State load = asset.State("Load");
			State loaded = asset.State("Loaded");
			Act<SceneA.LoadScene>(load, "sceneName", (StringParameter)"Level", "mode", LoadSceneMode.Additive,
				"finishedTrigger", Ref<TriggerParameter>("finished", ParameterType.Trigger));
			// Read on entry, before any load completes, so it still names the first scene, and the
			// trigger is still false.
			Act<SceneA.GetActiveSceneName>(load, "scene", S("active"));
			When<elbeRo.StateMachine.Conditions.Scene.IsSceneLoaded>(asset.Transition(load, loaded), "sceneName", (StringParameter)"Level", "isLoaded", true);

			GameObjectRuntime runner = Spawn(asset.Controller);
			Assert.Equal(SceneManager.FirstScene, runner.GetString("active"));
			Assert.True(runner.GetBool("finished") == false);
			// Within three frames the load completes. The trigger is set, IsSceneLoaded takes the
			// runner to Loaded, and the loading flag is cleared.
			PlayerLoop.Step(3);

			Assert.Equal("Loaded", runner.Runtime.State.UniqueName);
			Assert.True(runner.GetBool("finished"));
			Assert.False(elbeRo.Utilities.SceneUtility.IsCurrentlyLoading);
		}

		[Fact]
		public void SingleSceneLoadDestroysTheOldSceneButKeepsDontDestroyOnLoad()
		{
			SceneManager.RegisterScene("Level");
			SceneManager.RegisterScene("Other");
			State load = asset.State("Load");
			Act<SceneA.LoadScene>(load, "sceneName", (StringParameter)"Level", "finishedTrigger", Ref<TriggerParameter>("finished", ParameterType.Trigger));
			// Both loads use the default mode; after three frames Level is active and neither
			// Other nor the first scene is loaded.
			Act<SceneA.LoadScene>(load, "sceneName", (StringParameter)"Other");
			Act<SceneA.GetActiveSceneName>(load, "scene", S("active"), "everyFrame", (BoolParameter)true);
			GameObject left = new GameObject("Left behind");
			// Play is called only after DontDestroyOnLoad, so the runner survives the single-mode
			// load.
			GameObjectRuntime kept = Spawn(asset.Controller, false);
			UnityEngine.Object.DontDestroyOnLoad(kept.gameObject);
			kept.Play("Load");
			PlayerLoop.Step(3);

			// A destroyed Unity object converts to false, so this checks that the object left in
			// the old scene is gone.
			Assert.False(left);
			Assert.True(kept);
			Assert.True(kept.GetBool("finished"));
			Assert.Equal("Level", kept.GetString("active"));
			Assert.False(SceneManager.GetSceneByName("Other").isLoaded);
			Assert.False(SceneManager.GetSceneByName(SceneManager.FirstScene).isLoaded);
		}

		[Fact]
		public void PlayerPrefsActionsRoundTripWithAndWithoutASecret()
		{
			// Idle comes first, so the Prefs actions run only when Play enters Prefs, after the
			// list instance has been set.
			asset.State("Idle");
			State state = asset.State("Prefs");
			StringParameter secret = "s3cret";
			// No secret is given here, so plain PlayerPrefs.GetInt reads the same 42.
			Act<Prefs.SetPlayerPrefInt>(state, "key", (StringParameter)"coins", "value", (IntParameter)42);
			Act<Prefs.SetPlayerPrefString>(state, "key", (StringParameter)"name", "value", (StringParameter)"Ada", "encyptionSecret", secret);
			Act<Prefs.SetPlayerPrefFloat>(state, "key", (StringParameter)"volume", "value", (FloatParameter)0.25f, "encyptionSecret", secret);
			Act<Prefs.SetPlayerPrefBool>(state, "key", (StringParameter)"muted", "value", (BoolParameter)true, "encyptionSecret", secret);
			Act<Prefs.SetPlayerPrefObject>(state, "key", (StringParameter)"list", "value", Ref<InstanceParameter>("list", ParameterType.Instance), "encyptionSecret", secret);
			Act<Prefs.GetPlayerPrefInt>(state, "key", (StringParameter)"coins", "result", I("coins"));
			Act<Prefs.GetPlayerPrefString>(state, "key", (StringParameter)"name", "result", S("name"), "encyptionSecret", secret);
			Act<Prefs.GetPlayerPrefFloat>(state, "key", (StringParameter)"volume", "result", F("volume"), "encyptionSecret", secret);
			Act<Prefs.GetPlayerPrefBool>(state, "key", (StringParameter)"muted", "result", B("muted"), "encyptionSecret", secret);
			Act<Prefs.GetPlayerPrefObject>(state, "key", (StringParameter)"list", "result", Ref<InstanceParameter>("copy", ParameterType.Instance), "encyptionSecret", secret);
			// Read back with a wrong secret, and with none: the defaults answer.
			Act<Prefs.GetPlayerPrefString>(state, "key", (StringParameter)"name", "result", S("wrong"), "encyptionSecret", (StringParameter)"guess", "defaultValue", (StringParameter)"none");
			// volume was written with a secret, so reading it without one returns the default of
			// 1. A wrong secret likewise gives "none", and a key never written gives 7.
			Act<Prefs.GetPlayerPrefFloat>(state, "key", (StringParameter)"volume", "result", F("plain"), "defaultValue", (FloatParameter)1f);
			Act<Prefs.GetPlayerPrefInt>(state, "key", (StringParameter)"missing", "result", I("missing"), "defaultValue", (IntParameter)7);

			GameObjectRuntime runner = Spawn(asset.Controller);
			runner.SetInstance("list", new List<int> { 1, 2 });
			runner.Play("Prefs");

			Assert.Equal(42, runner.GetInt("coins"));
			Assert.Equal(42, PlayerPrefs.GetInt("coins"));
			Assert.Equal("Ada", runner.GetString("name"));
			Assert.Equal(0.25f, runner.GetFloat("volume"));
			Assert.True(runner.GetBool("muted"));
			// The read-back list holds equal items but is a separate instance from the one stored.
			Assert.Equal(new List<int> { 1, 2 }, runner.GetInstance("copy"));
			Assert.NotSame(runner.GetInstance("list"), runner.GetInstance("copy"));
			Assert.Equal("none", runner.GetString("wrong"));
			Assert.Equal(1f, runner.GetFloat("plain"));
			Assert.Equal(7, runner.GetInt("missing"));
			string stored = PlayerPrefs.GetString("name");
			Assert.False(string.IsNullOrEmpty(stored));
			// The stored text is not empty, yet contains neither the plain name nor the type name
			// of the list.
			Assert.DoesNotContain("Ada", stored);
			Assert.DoesNotContain("List", PlayerPrefs.GetString("list"));
		}

		[Fact]
		public void EncryptedValuesGetAFreshCipherTextEachWrite()
		{
			// Writing the same value with the same key twice stores different text each time,
			// while decryption still gives the value back.
			elbeRo.Platform.PlayerPrefsManager.SetString("a", "same", "key");
			string first = PlayerPrefs.GetString("a");
			elbeRo.Platform.PlayerPrefsManager.SetString("a", "same", "key");
			Assert.NotEqual(first, PlayerPrefs.GetString("a"));
			Assert.Equal("same", elbeRo.Platform.PlayerPrefsManager.GetString("a", null, "key"));
			// Once the raw stored text is overwritten, decryption fails and the given default is
			// returned.
			PlayerPrefs.SetString("a", "tampered");
			Assert.Equal("default", elbeRo.Platform.PlayerPrefsManager.GetString("a", "default", "key"));
		}

		[Fact]
		public void VibrateActionVibratesTheHandheld()
		{
			State state = asset.State("Buzz");
			// No fields are set; entering the state vibrates once, as the count checks.
			asset.Action<elbeRo.StateMachine.Actions.Handheld.Vibrate>(state);

			Spawn(asset.Controller);

			Assert.Equal(1, Handheld.vibrationCount);
		}
	}
}
