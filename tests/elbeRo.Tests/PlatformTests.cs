// Platform: runtime settings from Resources, analytics hits, native dialogs through the plug-in stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using elbeRo.Platform;
using elbeRo.Platform.Tracking;
using Start;
using UnityEngine;
using Xunit;

namespace elbeRo.Tests
{
	public class PlatformTests : EngineTest
	{
		// The editor's part: sets a key of the RuntimePlayerSettings asset loaded from Resources, adding it if missing.
		internal static void Setting(string key, string value)
		{
			RuntimePlayerSettings.HasKey(key);
			// Takes the first RuntimePlayerSettings object Unity has loaded; the index throws if
			// none exists, so the asset must be present.
			RuntimePlayerSettings settings = Resources.FindObjectsOfTypeAll<RuntimePlayerSettings>()[0];
			// The private list field "data" is reached through AssetBuilder reflection and handled
			// as a non-generic IList, so its entry type need not be known here.
			IList data = (IList)AssetBuilder.Get(settings, "data");
			// Keys match by ordinal string equality; FirstOrDefault yields null when no entry has
			// the key, which selects the branch that adds one.
			object pair = data.Cast<object>().FirstOrDefault(p => (string)AssetBuilder.Get(p, "key") == key);
			if (pair == null)
			{
				// The entry type is the list's first generic argument; passing true lets Activator
				// use a non-public parameterless constructor.
				pair = Activator.CreateInstance(data.GetType().GetGenericArguments()[0], true);
				AssetBuilder.Set(pair, "key", key);
				data.Add(pair);
			}
			// The value is written for found and new entries alike, so calling again with the same
			// key overwrites it instead of adding a duplicate.
			AssetBuilder.Set(pair, "value", value);
		}

		[Fact]
		public void SettingsAreReadFromTheResourcesAsset()
		{
			// Product, bundle and collect URL values are those stored in the asset; iTunesAppId
			// only has to be present.
			Assert.Equal("elbeRo", RuntimePlayerSettings.ProductName);
			Assert.Equal("com.elbeRo.game", RuntimePlayerSettings.BundleIdentifier);
			Assert.Equal("1.0", RuntimePlayerSettings.BundleVersion);
			Assert.Equal("https://www.google-analytics.com/collect", RuntimePlayerSettings.GetString("googleAnalyticsCollectUrl"));
			Assert.True(RuntimePlayerSettings.HasKey("iTunesAppId"));

			// Values are stored as text; each typed getter below parses its own string, for
			// example "3" to 3 and "1.5" to 1.5f.
			Setting("name", "Ada");
			Setting("music", "true");
			Setting("lives", "3");
			Setting("speed", "1.5");
			Assert.Equal("Ada", RuntimePlayerSettings.GetString("name", "x"));
			Assert.True(RuntimePlayerSettings.GetBool("music"));
			Assert.Equal(3, RuntimePlayerSettings.GetInt("lives", 9));
			Assert.Equal(1.5f, RuntimePlayerSettings.GetFloat("speed", 9f));
			CultureInfo culture = CultureInfo.CurrentCulture;
			// German formatting uses a comma as decimal separator, so reading 1.5 again here shows
			// GetFloat parses "1.5" independently of the current culture.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Assert.Equal(1.5f, RuntimePlayerSettings.GetFloat("speed", 9f));
			}
			finally
			{
				// Restored in finally so a failed assertion does not leave later tests running
				// under German formatting.
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void MissingEmptyOrUnreadableSettingsGiveTheDefault()
		{
			// An empty value and an unparsable word are stored next to a key that is never set, so
			// the three cases can be compared.
			Setting("empty", "");
			Setting("word", "abc");
			foreach (string key in new[] { "missing", "empty", "word" })
			{
				// Only GetString returns "abc" for the word; an empty value falls back to the
				// default like a missing key, and the bool, int and float getters give their
				// defaults in all three cases.
				Assert.Equal(key == "word" ? "abc" : "d", RuntimePlayerSettings.GetString(key, "d"));
				Assert.True(RuntimePlayerSettings.GetBool(key, true));
				Assert.Equal(7, RuntimePlayerSettings.GetInt(key, 7));
				Assert.Equal(0.5f, RuntimePlayerSettings.GetFloat(key, 0.5f));
			}
			Assert.False(RuntimePlayerSettings.HasKey("missing"));
			// An empty value still counts as present, unlike the key that was never set.
			Assert.True(RuntimePlayerSettings.HasKey("empty"));
		}

		static int FreePort()
		{
			// Binding to port 0 lets the OS choose a free port; the probe is stopped at once so
			// the caller can use that number.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		// Takes the next hits posted to the listener, each as its form fields.
		static List<Dictionary<string, string>> Receive(HttpListener listener, int count)
		{
			var hits = new List<Dictionary<string, string>>();
			while (hits.Count < count)
			{
				var next = listener.GetContextAsync();
				// Each hit gets up to ten seconds; a timeout fails the test instead of blocking
				// it.
				Assert.True(next.Wait(10000), "a hit did not arrive");
				HttpListenerContext context = next.Result;
				Assert.Equal("POST", context.Request.HttpMethod);
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				// The body is a form: fields split on '&', name and value on '=', both
				// percent-decoded, so "ec=ui&ev=3" gives ec to ui and ev to 3.
				hits.Add(body.Split('&').Select(f => f.Split('=')).ToDictionary(f => Uri.UnescapeDataString(f[0]), f => Uri.UnescapeDataString(f[1])));
				// Closing the response answers the sender before the loop waits for the next hit.
				context.Response.Close();
			}
			return hits;
		}

		[Fact]
		public void EachAnalyticsCallPostsItsFieldsToTheConfiguredAddress()
		{
			int port = FreePort();
			string url = "http://127.0.0.1:" + port + "/collect/";
			Setting("googleAnalyticsCollectUrl", url);
			Setting("affiliation", "store");
			// Fixed device id, expected as cid in every hit.
			SystemInfo.deviceUniqueIdentifier = "device-7";
			PlayerLoop.Step();

			var hits = new Dictionary<string, Dictionary<string, string>>();
			using (var listener = new HttpListener())
			{
				listener.Prefixes.Add(url);
				listener.Start();
				GoogleAnalytics.SessionStart("UA-1-1");
				GoogleAnalytics.LogScreenView("Menu");
				GoogleAnalytics.LogEvent("ui", "click", "play", 3);
				GoogleAnalytics.LogTiming("load", "level", 250, "a");
				GoogleAnalytics.LogException("boom", true);
				GoogleAnalytics.LogItemHit("Coins", "sku1", 2f, "tx1", "EUR");
				GoogleAnalytics.SessionEnd();
				// Seven calls must yield eight hits, as LogItemHit sends both a transaction and an
				// item hit. Hits are keyed by their t field, or by "sc " plus the session control
				// field when there is none.
				foreach (var hit in Receive(listener, 8)) hits[hit.ContainsKey("t") ? hit["t"] : "sc " + hit["sc"]] = hit;
			}

			// Sorting the keys ordinally makes the check independent of arrival order; two hits
			// with the same key would leave fewer than eight entries and fail here.
			Assert.Equal(new[] { "event", "exception", "item", "sc end", "sc start", "screenview", "timing", "transaction" }, hits.Keys.OrderBy(k => k, StringComparer.Ordinal));
			foreach (var hit in hits.Values)
			{
				// Fields every hit must repeat, from the tracking id, device id, settings, screen
				// and language.
				Assert.Equal("1", hit["v"]);
				Assert.Equal("UA-1-1", hit["tid"]);
				Assert.Equal("device-7", hit["cid"]);
				Assert.Equal("elbeRo", hit["an"]);
				Assert.Equal("com.elbeRo.game", hit["aid"]);
				Assert.Equal("1920x1080", hit["vp"]);
				Assert.Equal("English", hit["ul"]);
				Assert.Equal("store", hit["cd2"]);
			}
			// Only the screen view carries a screen name, not the session start.
			Assert.False(hits["sc start"].ContainsKey("cd"));
			Assert.Equal("Menu", hits["screenview"]["cd"]);
			Assert.Equal(new[] { "ui", "click", "play", "3" }, new[] { "ec", "ea", "el", "ev" }.Select(k => hits["event"][k]));
			Assert.Equal(new[] { "load", "level", "250", "a" }, new[] { "utc", "utv", "utt", "utl" }.Select(k => hits["timing"][k]));
			Assert.Equal(new[] { "boom", "1" }, new[] { "exd", "exf" }.Select(k => hits["exception"][k]));
			// Revenue "2" comes from the 2f price with quantity 1, and ta repeats the affiliation
			// setting.
			Assert.Equal(new[] { "tx1", "store", "2", "EUR", "purchase", "sku1", "1" }, new[] { "ti", "ta", "tr", "cu", "pa", "pr1id", "pr1qt" }.Select(k => hits["transaction"][k]));
			Assert.Equal(new[] { "tx1", "Coins", "sku1", "2", "1", "EUR" }, new[] { "ti", "in", "ic", "ip", "iq", "cu" }.Select(k => hits["item"][k]));
		}

		[Fact]
		public void AnAnalyticsHitThatCannotBeSentIsLogged()
		{
			// A free port with nothing listening, so the post cannot succeed.
			Setting("googleAnalyticsCollectUrl", "http://127.0.0.1:" + FreePort() + "/collect");
			var logged = new List<string>();
			Application.LogCallback log = (message, stack, type) => logged.Add(message);
			Application.logMessageReceived += log;
			PlayerLoop.Step();
			GoogleAnalytics.LogEvent("ui", "click");
			// Polls at most 500 frames, about five seconds with the 10 ms sleeps, and stops as
			// soon as a message is logged.
			for (int frame = 0; frame < 500 && logged.Count == 0; frame++)
			{
				System.Threading.Thread.Sleep(10);
				PlayerLoop.Step();
			}
			// Unsubscribed before asserting; Assert.Single then requires exactly one logged
			// message.
			Application.logMessageReceived -= log;
			Assert.StartsWith("WWW Error: ", Assert.Single(logged));
		}

		[Fact]
		public void AndroidDialogsToastsMailNotificationsAndReviewsReachThePlugIn()
		{
			// The recorded call list is shared static state, so it is cleared before this test's
			// calls.
			DeviceLog.calls.Clear();
			AndroidPlatformUtils.AskForReviewSetButtonTitles("Later", "Never", "Rate");
			AndroidPlatformUtils.AskForReview(3, 24, 48, "Like it?", "Rate us");
			AndroidPlatformUtils.AskForReviewNow("Like it?", "Rate us");
			AndroidPlatformUtils.ResetAskForReview();
			AndroidPlatformUtils.ShowToast("Saved", true);
			AndroidPlatformUtils.ShowAlert("T", "M", "OK");
			AndroidPlatformUtils.ShowAlert("T", "M", "OK", "Cancel");
			AndroidPlatformUtils.ShowAlertPrompt("T", "M", "hint", "text", "OK", "Cancel");
			AndroidPlatformUtils.ShowAlertPromptWithTwoFields("T", "M", "h1", "t1", "h2", "t2", "OK", "Cancel");
			AndroidPlatformUtils.ShowProgressDialog("Wait", "Loading");
			AndroidPlatformUtils.HideProgressDialog();
			AndroidPlatformUtils.ShowEmailComposer("a@b.c", "Hi", "Body", false);
			AndroidPlatformUtils.ShowEmailComposer("a@b.c", "Hi", "<b>Body</b>", true, "/tmp/shot.png");
			int first = AndroidPlatformUtils.ScheduleNotification(60, "Come back", "Lives are full", "ding");
			int second = AndroidPlatformUtils.ScheduleNotification(120, "Gift", "Open it", "ding", "ticker", "data", "small", "large");
			AndroidPlatformUtils.CancelNotification(first);
			AndroidPlatformUtils.CancelAllNotifications();

			Assert.NotEqual(first, second);
			Assert.Null(AndroidPlatformUtils.GetPackageName());
			Assert.Equal(0, AndroidPlatformUtils.GetPackageVersionCode());
			// The recorded calls must follow the order of the calls above; the first notification
			// shows empty values for the optional fields it omits.
			Assert.Equal(new[]
			{
				"askForReviewSetButtonTitles(Later, Never, Rate)",
				"askForReview(3, 24, 48, Like it?, Rate us, false)",
				"askForReviewNow(Like it?, Rate us, false)",
				"resetAskForReview()",
				"showToast(Saved, true)",
				"showAlert(T, M, OK)",
				"showAlert(T, M, OK, Cancel)",
				"showAlertPrompt(T, M, hint, text, OK, Cancel)",
				"showAlertPromptWithTwoFields(T, M, h1, t1, h2, t2, OK, Cancel)",
				"showProgressDialog(Wait, Loading)",
				"hideProgressDialog()",
				"showEmailComposer(a@b.c, Hi, Body, false)",
				"showEmailComposer(a@b.c, Hi, <b>Body</b>, true, /tmp/shot.png)",
				"scheduleNotification(60, Come back, Lives are full, , , -1)",
				"scheduleNotification(120, Gift, Open it, ticker, data, small, large, -1)",
				"cancelNotification(" + first + ")",
				"cancelAllNotifications()",
			}, DeviceLog.calls);
		}

		[Fact]
		public void IOSDialogsMailAndReviewsReachThePlugIn()
		{
			DeviceLog.calls.Clear();
			// The expected iOS review calls end with this app id, so it must be set before them.
			Setting("iTunesAppId", "123456");
			iOSPlatformUtils.AskForReview(3, 24, 48, "Like it?", "Rate us");
			iOSPlatformUtils.AskForReviewNow("Like it?", "Rate us");
			iOSPlatformUtils.ShowAlert("T", "M", "OK");
			iOSPlatformUtils.ShowAlert("T", "M", "OK", "Cancel");
			iOSPlatformUtils.ShowProgressDialog("Wait", "Loading");
			iOSPlatformUtils.HideProgressDialog();
			iOSPlatformUtils.ShowEmailComposer("a@b.c", "Hi", "Body", false);
			iOSPlatformUtils.ShowEmailComposer("a@b.c", "Hi", "Body", true, "/tmp/shot.png");
			iOSPlatformUtils.ShowToast("Saved", true);
			// Scheduling returns -1 on iOS, and neither it nor ShowToast appears in the recorded
			// calls.
			Assert.Equal(-1, iOSPlatformUtils.ScheduleNotification(60, "Come back", "Lives are full", "ding"));

			// askForReview records 3 and 48 but not 24, and the two-button alert passes its
			// buttons as one list.
			Assert.Equal(new[]
			{
				"askForReview(3, 48, Like it?, Rate us, 123456)",
				"askForReview(Like it?, Rate us, 123456)",
				"showAlertWithTitleMessageAndButtons(T, M, OK)",
				"showAlertWithTitleMessageAndButtons(T, M, [OK, Cancel])",
				"showBezelActivityViewWithLabel(Wait)",
				"hideActivityView()",
				"showMailComposer(a@b.c, Hi, Body, false)",
				"showMailComposerWithAttachment(/tmp/shot.png, null, null, a@b.c, Hi, Body, true)",
			}, DeviceLog.calls);
		}
	}
}
