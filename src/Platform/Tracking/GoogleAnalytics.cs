namespace elbeRo.Platform.Tracking 
{
	using UnityEngine;
	using elbeRo.General;

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;

	public static class GoogleAnalytics
	{
		private static string googlyAnalyticsId = string.Empty;
		private static string currentScreen;

		public static bool IsSessionStarted { get { return !string.IsNullOrEmpty(googlyAnalyticsId); } }

		/// <summary>
		/// Track an event
		/// </summary>
		public static void LogEvent (string category, string action, string label = null, int value = 0)
		{
			var coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("t", "event");
			coll.AddField ("ec", category);
			coll.AddField ("ea", action);
			if (!string.IsNullOrEmpty (label)) {
				coll.AddField ("el", label);
			}
			coll.AddField ("ev", value);

			MakeRequest (coll);
		}

		/// <summary>
		/// Tracks the item hit on store for a predefined sku.
		/// </summary>
		/// <param name="name">The name on the StoreItem</param>
		/// <param name="sku">The product ID of the SKU on store</param>
		/// <param name="price">Price of the item.</param>
		/// <param name="transactionId">The transaction Id created on store</param>
		/// <param name="currencyCode">Currency code for the price.</param>
		public static void LogItemHit (string name, string sku, float price, string transactionId,
                                     string currencyCode)
		{
			var affiliation = RuntimePlayerSettings.Get ("affiliation", string.Empty);
			var coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("t", "transaction");
			coll.AddField ("ti", transactionId);
			coll.AddField ("ta", affiliation);
			coll.AddField ("tr", price.ToString(CultureInfo.InvariantCulture));
			coll.AddField ("cu", currencyCode);
			coll.AddField ("pa", "purchase");
			coll.AddField ("pr1id", sku);
			coll.AddField ("pr1qt", 1);
			coll.AddField ("pr1pr", price.ToString(CultureInfo.InvariantCulture));
			MakeRequest (coll);

			coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("t", "item");
			coll.AddField ("ti", transactionId);
			coll.AddField ("in", name);
			coll.AddField ("ic", sku);
			coll.AddField ("ip", price.ToString(CultureInfo.InvariantCulture));
			coll.AddField ("iq", "1");
			coll.AddField ("cu", currencyCode);

			MakeRequest (coll);
		}

		/// <summary>
		/// Logs an Exception or Error from the game. 
		/// </summary>
		/// <param name="exception">The exception by name/id</param>
		/// <param name="fatal">If set to <c>true</c> the exception will count towards fatal exceptions in Analytics.</param>
		public static void LogException (string exception, bool fatal = false)
		{
			var coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("t", "exception");
			coll.AddField ("exd", exception);
			coll.AddField ("exf", fatal ? 1 : 0);
			MakeRequest (coll);
		}

		/// <summary>
		/// Logs a Timing Event into Google Analytics
		/// </summary>
		/// <param name="category">The category of the timing event</param>
		/// <param name="name">The event name</param>
		/// <param name="timing">Timing in milliseconds</param>
		/// <param name="label">An optional label - can be used for A/B testing.</param>
		public static void LogTiming (string category, string name, int timing, string label = null)
		{
			var coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("t", "timing");
			coll.AddField ("utc", category);
			coll.AddField ("utv", name);
			coll.AddField ("utt", timing);
			if (!string.IsNullOrEmpty (label)) {
				coll.AddField ("utl", label);
			}

			MakeRequest (coll);
		}

		/// <summary>
		/// Logs the screen view in Google Analytics.
		/// </summary>
		public static void LogScreenView (string screenName)
		{
			currentScreen = screenName;
			var coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("t", "screenview");
			MakeRequest (coll);
		}

		/// <summary>
		/// Manually start a session.
		/// </summary>
		/// <param name="accountId">Analytics Account ID (UA-Number-Number)</param>
		public static void SessionStart (string accountId)
		{
			googlyAnalyticsId = accountId;
			var coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("sc", "start");
			MakeRequest (coll);
		}

		/// <summary>
		/// Manually end the session.
		/// </summary>
		public static void SessionEnd ()
		{
			var coll = new WWWForm ();
			AddDefaultParameters (ref coll);
			coll.AddField ("sc", "end");
			MakeRequest (coll);
			googlyAnalyticsId = null;
		}

		private static void MakeRequest (WWWForm form)
		{
			var www = new WWW (RuntimePlayerSettings.GetString ("googleAnalyticsCollectUrl", "https://www.google-analytics.com/collect"), form);
			General.Coroutine.Create (WaitForRequest (www));
		}

		private static void AddDefaultParameters (ref WWWForm form)
		{
			form.AddField ("v", 1);
			string id = RuntimePlayerSettings.Get("googleAnalyticsId", string.Empty);
			form.AddField ("tid", string.IsNullOrEmpty (id) ? googlyAnalyticsId ?? string.Empty : id);
			form.AddField ("cid", SystemInfo.deviceUniqueIdentifier);
			form.AddField ("an", RuntimePlayerSettings.ProductName);
			form.AddField ("av", RuntimePlayerSettings.BundleVersion);
			form.AddField ("aid", RuntimePlayerSettings.BundleIdentifier);
			form.AddField ("vp", Screen.width.ToString() + "x" + Screen.height.ToString());
			form.AddField ("sr", Screen.currentResolution.width.ToString() + "x" + Screen.currentResolution.height.ToString());
			form.AddField ("ul", Application.systemLanguage.ToString());
			form.AddField ("cd1", SystemInfo.operatingSystem);
			form.AddField ("cd2", RuntimePlayerSettings.Get("affiliation", string.Empty));

			if (!string.IsNullOrEmpty (currentScreen)) {
				form.AddField ("cd", currentScreen);
			}
		}

		private static IEnumerator WaitForRequest (WWW www)
		{
			yield return www;

			// check for errors
			if (www.error != null) {
				Debug.Log ("WWW Error: " + www.error);
			}
		}
	}
}
