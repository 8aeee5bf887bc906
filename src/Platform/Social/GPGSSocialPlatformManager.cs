/*
 * Adapts the shared social platform manager to Google Play Games. Initialize first stores the
 * manager and settings through the base overload. If reflection finds the Play Games platform
 * type, it calls that type's static Activate, then starts authentication unless a user is already
 * signed in. ResetAchievements does nothing.
 */
using System;
using System.Reflection;
using elbeRo.Platform.Social.Achievements;
using UnityEngine;

namespace elbeRo.Platform.Social
{
	public class GPGSSocialPlatformManager : AbstractSocialPlatformManager
	{
		private static Type GetPlayGamesPlatformType()
		{
			// Type.GetType returns null when this assembly-qualified name can't be resolved, and
			// Initialize skips activation in that case.
			return Type.GetType("GooglePlayGames.PlayGamesPlatform,Assembly-CSharp");
		}

		public override void Initialize(IAchievementsManager manager, SocialSettings settings, Action<bool> onSuccess)
		{
			Initialize(manager, settings);
			Debug.Log("GPGS: initialize");
			var type = GetPlayGamesPlatformType();
			if (type != null)
				type.InvokeMember("Activate", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
			// When a user is already signed in, this path only sets the state and does not invoke
			// onSuccess.
			if(!IsUserAuthenticated)
				Authenticate(onSuccess);
			else
				authenticationState = State.Authenticated;
		}

		public override void ResetAchievements() {}
	}
}
