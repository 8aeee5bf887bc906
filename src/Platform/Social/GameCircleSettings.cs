/*
 * Serialized GameCircle settings extending SocialSettings with toggles for achievements (on by
 * default), leaderboards and Whispersync.
 */
namespace elbeRo.Platform.Social
{
	using Achievements;
	using UnityEngine;
	using UnityEngine.SocialPlatforms;

	[System.Serializable]
	public class GameCircleSettings : SocialSettings
	{
		#region Attributes
		public bool useAchievements = true;
		public bool useLeaderboards;
		public bool useWhispersync;
		#endregion
	}
}
