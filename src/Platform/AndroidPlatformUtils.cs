/*
 * Forwards Android platform features (review prompts, toasts, alerts, progress dialogs, email and
 * local notifications) to a native plugin class found by reflection at runtime, so this code
 * compiles without referencing it. Every plugin wrapper first resolves the type through
 * GetEtceteraType and does nothing, or returns -1 when scheduling, if it is absent. Otherwise it
 * looks up a public static method by name, with an explicit parameter-type list where overloads
 * must be told apart, and invokes it with a boxed argument array. The last two methods skip the
 * plugin and ask the current Unity activity, through the Java bridge, for the package name and
 * version code.
 */
using System;
using System.Reflection;
using UnityEngine;
using elbeRo.Extensions;

namespace elbeRo.Platform
{
	public static class AndroidPlatformUtils
	{
		#region Review Methods

		/// <summary>
		/// Tries the unqualified type name first and then the namespaced one, both inside Unity's
		/// Assembly-CSharp-firstpass assembly. Type.GetType returns null rather than throwing when
		/// neither is found, and every caller's null check relies on that. Nothing is cached, so
		/// the lookup runs again on every call.
		/// </summary>
		static Type GetEtceteraType()
		{
			var type = Type.GetType( "EtceteraAndroid,Assembly-CSharp-firstpass" );
			return type != null ? type : Type.GetType( "Prime31.EtceteraAndroid,Assembly-CSharp-firstpass" );
		}

		/// <summary>
		/// Allows you to optionally change the ask for review button titles. Defaults are: "Remind me later",
		/// "No, thanks", and "Rate it now!".
		/// </summary>
		/// <param name="remindMeLaterTitle">Remind me later title.</param>
		/// <param name="dontAskAgainTitle">Dont ask again title.</param>
		/// <param name="rateItTitle">Rate it title.</param>
		public static void AskForReviewSetButtonTitles( string remindMeLaterTitle, string dontAskAgainTitle, string rateItTitle )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The lookup is by name alone, so the plugin must expose exactly one public static
				// method with this name. With several overloads GetMethod throws
				// AmbiguousMatchException, and with none it returns null, so the Invoke line
				// throws NullReferenceException.
				var method = type.GetMethod( "askForReviewSetButtonTitles", BindingFlags.Static | BindingFlags.Public );
				// Arguments are positional, so their order (remind later, don't ask again, rate
				// it) must match the plugin's parameter order.
				method.Invoke( null, new object[] { remindMeLaterTitle, dontAskAgainTitle, rateItTitle } );
			}
		}


		/// <summary>
		/// Shows a review request after certain criteria are met.
		/// </summary>
		/// <param name="launchesUntilPrompt">Launches until prompt.</param>
		/// <param name="hoursUntilFirstPrompt">Hours until first prompt.</param>
		/// <param name="hoursBetweenPrompts">Hours between prompts.</param>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		public static void AskForReview( int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message )
		{
			var type = GetEtceteraType();
			// The fixed false is appended as the sixth and last argument, so the plugin's
			// askForReview must take the three counts, two strings and a trailing bool.
			bool useOldIntent = false;

			if( type != null )
			{
				var method = type.GetMethod( "askForReview", BindingFlags.Static | BindingFlags.Public );
				method.Invoke( null, new object[] { launchesUntilPrompt, hoursUntilFirstPrompt, hoursBetweenPrompts, title, message, useOldIntent } );
			}
		}


		/// <summary>
		/// Shows the review request now!
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		public static void AskForReviewNow( string title, string message )
		{
			var type = GetEtceteraType();
			// As in AskForReview, the fixed false becomes the last of three arguments.
			bool useOldIntent = false;

			if( type != null )
			{
				var method = type.GetMethod( "askForReviewNow", BindingFlags.Static | BindingFlags.Public );
				method.Invoke( null, new object[] { title, message, useOldIntent } );
			}
		}


		/// <summary>
		/// Resets the ask for review metrics.
		/// </summary>
		public static void ResetAskForReview()
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "resetAskForReview", BindingFlags.Static | BindingFlags.Public );
				// The empty array and the null on the hide and cancel calls both invoke a method
				// that takes no parameters.
				method.Invoke( null, new object[] { } );
			}
		}
		#endregion


		public static void ShowToast( string text, bool useShortDuration )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "showToast", BindingFlags.Static | BindingFlags.Public );
				method.Invoke( null, new object[] { text, useShortDuration } );
			}
		}


		/// <summary>
		/// Shows an alert with a single positive button
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="positiveButton">Positive button.</param>
		public static void ShowAlert( string title, string message, string positiveButton )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The explicit three-string type list selects this overload from among the
				// showAlert overloads; the four-string overload is chosen the same way below.
				var method = type.GetMethod( "showAlert", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { title, message, positiveButton } );
			}
		}


		public static void ShowAlert( string title, string message, string positiveButton, string negativeButton )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "showAlert", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { title, message, positiveButton, negativeButton } );
			}
		}


		public static void ShowAlertPrompt( string title, string message, string promptHint, string promptText, string positiveButton, string negativeButton )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The six-string signature is matched exactly, and values are passed hint before
				// text, then positive and negative buttons.
				var method = type.GetMethod( "showAlertPrompt", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { title, message, promptHint, promptText, positiveButton, negativeButton } );
			}
		}


		public static void ShowAlertPromptWithTwoFields( string title, string message, string promptHintOne, string promptTextOne, string promptHintTwo, string promptTextTwo, string positiveButton, string negativeButton )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The eight-string signature repeats the single-field order twice, one hint and
				// text pair per field, before the two buttons.
				var method = type.GetMethod( "showAlertPromptWithTwoFields", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { title, message, promptHintOne, promptTextOne, promptHintTwo, promptTextTwo, positiveButton, negativeButton } );
			}
		}


		/// <summary>
		/// Shows an Android progress dialog. Dialog with be indeterminate if a progress dialog is already being shown
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		public static void ShowProgressDialog( string title, string message )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "showProgressDialog", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { title, message } );
			}
		}


		public static void HideProgressDialog()
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "hideProgressDialog", BindingFlags.Static | BindingFlags.Public );
				method.Invoke( null, null );
			}
		}


		public static void ShowEmailComposer( string toAddress, string subject, string text, bool isHTML )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The bool sits fourth in this signature; the attachment overload below keeps that
				// order and appends the path as a fifth string.
				var method = type.GetMethod( "showEmailComposer", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string), typeof(bool) } );
				method.Invoke( null, new object[] { toAddress, subject, text, isHTML } );
			}
		}


		public static void ShowEmailComposer( string toAddress, string subject, string text, bool isHTML, string attachmentFilePath )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "showEmailComposer", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string), typeof(bool), typeof(string) } );
				method.Invoke( null, new object[] { toAddress, subject, text, isHTML, attachmentFilePath } );
			}
		}


		/// <summary>
		/// Schedules a notification.
		/// </summary>
		/// <param name="secondsFromNow">Seconds from now.</param>
		/// <param name="title">Title.</param>
		/// <param name="body">Body.</param>
		/// <param name="soundName">Sound name.</param>
		public static int ScheduleNotification( long secondsFromNow, string title, string body, string soundName )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The signature is long, four strings and int. Title and body fill the first two
				// string slots, the other two receive string.Empty, and -1 fills the int. The
				// boxed secondsFromNow is a long, which matches typeof(long).
				var method = type.GetMethod( "scheduleNotification", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(long), typeof(string), typeof(string), typeof(string), typeof(string), typeof(int) } );
				// The unboxing cast requires the plugin to return a boxed int, otherwise it throws
				// InvalidCastException. Exceptions raised inside the plugin arrive wrapped in
				// TargetInvocationException.
				return (int)method.Invoke( null, new object[] { secondsFromNow, title, body, string.Empty, string.Empty, -1 } );
			}

			// -1 is returned when the plugin type is missing, so callers can treat it as "no
			// notification id".
			return -1;
		}


		/// <summary>
		/// Schedules notification with additional data. You can then retrieve this from getDataFromIntent
		/// </summary>
		/// <param name="secondsFromNow">Seconds from now.</param>
		/// <param name="title">Title.</param>
		/// <param name="subtitle">Subtitle.</param>
		/// <param name="soundName">Sound name.</param>
		/// <param name="tickerText">Ticker text.</param>
		/// <param name="extraData">Extra data.</param>
		public static int ScheduleNotification( long secondsFromNow, string title, string subtitle, string soundName, string tickerText, string extraData, string smallIcon, string largeIcon )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The signature is long, six strings and int. The values go in as secondsFromNow,
				// title, subtitle, tickerText, extraData, smallIcon, largeIcon, then -1 for the
				// int.
				var method = type.GetMethod( "scheduleNotification", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(long), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(int) } );
				return (int)method.Invoke( null, new object[] { secondsFromNow, title, subtitle, tickerText, extraData, smallIcon, largeIcon, -1 } );
			}

			return -1;
		}


		public static void CancelAllNotifications()
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "cancelAllNotifications", BindingFlags.Static | BindingFlags.Public );
				method.Invoke( null, null );
			}
		}


		public static void CancelNotification( int notificationId )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// The id is expected to be a value returned by ScheduleNotification.
				var method = type.GetMethod( "cancelNotification", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(int) } );
				method.Invoke( null, new object[] { notificationId } );
			}
		}

		/// <summary>
		/// This goes through Unity's Java bridge rather than the plugin: it reads UnityPlayer's
		/// static currentActivity and calls getPackageName on it. The using block disposes only the
		/// class wrapper.
		/// </summary>
		public static string GetPackageName()
		{
			using( var unityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
			{
				var currentActivity = unityPlayer.GetStatic<AndroidJavaObject>( "currentActivity" );
				return currentActivity.Call<string>( "getPackageName" );
			}
		}


		/// <summary>
		/// Asks the activity's PackageManager for the PackageInfo of its own package with flags 0,
		/// so no optional sections are requested. It then reads the versionCode int field directly.
		/// </summary>
		public static int GetPackageVersionCode()
		{
			using( var unityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ) )
			{
				var currentActivity = unityPlayer.GetStatic<AndroidJavaObject>( "currentActivity" );
				var packageName = currentActivity.Call<string>( "getPackageName" );
				var packageManager = currentActivity.Call<AndroidJavaObject>( "getPackageManager" );
				var packageInfo = packageManager.Call<AndroidJavaObject>( "getPackageInfo", packageName, 0 );
				return packageInfo.Get<int>( "versionCode" );
			}
		}
	}
}
