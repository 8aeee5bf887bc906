/*
 * Forwards Unity's SendMessage and BroadcastMessage calls on a GameObject, one wrapper per
 * overload, each only when CanSendMessage allows it. SendMessage reaches methods of that name on
 * the object's own components, and BroadcastMessage also reaches those on its children.
 */
using UnityEngine;

namespace elbeRo.Utilities
{
	public static class MessageUtility
	{
		/// <summary>
		/// Shared gate for every wrapper below. It returns true, so every call is forwarded.
		/// </summary>
		private static bool CanSendMessage
		{
			get
			{
				return true;
			}
		}

		public static void SendMessage(GameObject receiver, string message)
		{
			if(CanSendMessage)
			{
				// Without options Unity uses RequireReceiver, which logs an error when no
				// component has the method.
				receiver.SendMessage(message);
			}
		}
		
		public static void SendMessage(GameObject receiver, string message, SendMessageOptions options)
		{
			if(CanSendMessage)
			{
				receiver.SendMessage(message, options);
			}
		}

		public static void SendMessage(GameObject receiver, string message, object value)
		{
			if(CanSendMessage)
			{
				// value is passed as the single argument of the called method.
				receiver.SendMessage(message, value);
			}
		}

		public static void SendMessage(GameObject receiver, string message, object value, SendMessageOptions options)
		{
			if(CanSendMessage)
			{
				receiver.SendMessage(message, value, options);
			}
		}

		public static void BroadcastMessage(GameObject receiver, string message)
		{
			if(CanSendMessage)
			{
				receiver.BroadcastMessage(message);
			}
		}
		
		public static void BroadcastMessage(GameObject receiver, string message, SendMessageOptions options)
		{
			if(CanSendMessage)
			{
				receiver.BroadcastMessage(message, options);
			}
		}

		public static void BroadcastMessage(GameObject receiver, string message, object value)
		{
			if(CanSendMessage)
			{
				receiver.BroadcastMessage(message, value);
			}
		}

		public static void BroadcastMessage(GameObject receiver, string message, object value, SendMessageOptions options)
		{
			if(CanSendMessage)
			{
				receiver.BroadcastMessage(message, value, options);
			}
		}
	}
}
