/*
 * Mirrors the Android helper's static API but forwards to an iOS plugin class found by reflection,
 * doing nothing when that type is missing. Review prompts also pass an app-store id read from
 * RuntimePlayerSettings. Toasts and prompt dialogs only log a warning, and the notification
 * methods are stubs that return -1 or do nothing. Several calls map to differently named plugin
 * methods; for example, progress dialogs become an activity view.
 */
using System;
using System.Reflection;
using UnityEngine;
using elbeRo.Extensions;

namespace elbeRo.Platform
{
	public static class iOSPlatformUtils
	{
		#region Review Methods

		/// <summary>
		/// Unlike the Android lookup, only one type name is tried, and the result is null when it
		/// is absent.
		/// </summary>
		static Type GetEtceteraType()
		{
			return Type.GetType( "EtceteraBinding,Assembly-CSharp-firstpass" );
		}


		public static void AskForReview( int launchCount, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message )
		{
			var type = GetEtceteraType();
			// The id is fetched with string.Empty as the default, before the null check, so it is
			// read even when the plugin is missing.
			var iTunesAppId = RuntimePlayerSettings.Get( "iTunesAppId", string.Empty );
			if( type != null )
			{
				// This five-slot overload is int, float and three strings, filled in order with
				// launch count, hours between prompts, title, message and app id.
				var method = type.GetMethod( "askForReview", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(int), typeof(float), typeof(string), typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { launchCount, hoursBetweenPrompts, title, message, iTunesAppId } );
			}
		}


		public static void AskForReviewNow( string title, string message )
		{
			var type = GetEtceteraType();
			var iTunesAppId = RuntimePlayerSettings.Get( "iTunesAppId", string.Empty );
			if( type != null )
			{
				// This calls the same plugin method name, told apart from the five-slot overload
				// by its three-string signature.
				var method = type.GetMethod( "askForReview", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { title, message, iTunesAppId } );
			}
		}
		#endregion


		public static void ShowToast( string text, bool useShortDuration )
		{
			Debug.LogWarning( "Not implemented" );
		}


		public static void ShowAlert( string title, string message, string positiveButton )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "showAlertWithTitleMessageAndButtons", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string) } );
				method.Invoke( null, new object[] { title, message, positiveButton } );
			}
		}


		public static void ShowAlert( string title, string message, string positiveButton, string negativeButton )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "showAlertWithTitleMessageAndButtons", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string[]) } );
				// Both buttons are packed into one string array, positive first, to reach the
				// string[] overload.
				method.Invoke( null, new object[] { title, message, new string[] { positiveButton, negativeButton } } );
			}
		}


		public static void ShowAlertPrompt( string title, string message, string promptHint, string promptText, string positiveButton, string negativeButton )
		{
			Debug.LogWarning( "Not implemented" );
		}


		public static void ShowAlertPromptWithTwoFields( string title, string message, string promptHintOne, string promptTextOne, string promptHintTwo, string promptTextTwo, string positiveButton, string negativeButton )
		{
			Debug.LogWarning( "Not implemented" );
		}


		public static void ShowProgressDialog( string title, string message )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// Only the title becomes the activity view's label; the message is not passed.
				var method = type.GetMethod( "showBezelActivityViewWithLabel", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string) } );
				method.Invoke( null, new object[] { title } );
			}
		}


		public static void HideProgressDialog()
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "hideActivityView", BindingFlags.Static | BindingFlags.Public );
				method.Invoke( null, null );
			}
		}


		public static void ShowEmailComposer( string toAddress, string subject, string text, bool isHTML )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				var method = type.GetMethod( "showMailComposer", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string), typeof(bool) } );
				method.Invoke( null, new object[] { toAddress, subject, text, isHTML } );
			}
		}


		public static void ShowEmailComposer( string toAddress, string subject, string text, bool isHTML, string attachmentFilePath )
		{
			var type = GetEtceteraType();
			if( type != null )
			{
				// This is the seven-slot overload; null fills the mime type and attachment name
				// slots.
				var method = type.GetMethod( "showMailComposerWithAttachment", BindingFlags.Static | BindingFlags.Public, new Type[]{ typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool) } );
				method.Invoke( null, new object[] { attachmentFilePath, null, null, toAddress, subject, text, isHTML } ); // attachmentPath, mimeType, attachmentName, toAddress, subject, text, isHTML
			}
		}


		#region Scheduled Notifications

		public static int ScheduleNotification( long secondsFromNow, string title, string body, string soundName )
		{
			return -1;
		}


		public static int ScheduleNotification( long secondsFromNow, string title, string subtitle, string soundName, string tickerText, string extraData, string smallIcon, string largeIcon )
		{
			// The four extra arguments are dropped and the call is delegated, so this also returns
			// -1.
			return ScheduleNotification( secondsFromNow, title, subtitle, soundName );
		}


		/// <summary>
		/// The body is empty, so nothing is cancelled on iOS.
		/// </summary>
		public static void CancelAllNotifications()
		{
		}


		public static void CancelNotification( int notificationId )
		{
		}
		#endregion
	}
}
