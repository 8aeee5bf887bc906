/*
 * Wraps a platform social service. It is initialized with an achievements manager and settings,
 * then authenticates the user, reports achievement progress and scores, and opens the built-in
 * achievement, leaderboard and challenge screens. Results arrive through callbacks and the four
 * events.
 */
using System;
using elbeRo.Platform.Social.Achievements;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace elbeRo.Platform.Social
{
	public interface ISocialManager : IDisposable
	{
		event Action OnAuthenticated;
		event Action OnAuthenticationFailed;
		event Action OnAchievementsLoaded;
		event Action<string> OnAchievementReported;

		bool IsUserAuthenticated
		{
			get;
		}

		bool ShowDefaultAchievementPopup
		{
			get;
		}

		bool HasDefaultAchievementsBanner
		{
			get;
		}

		/// <summary>
		/// Fully qualified because UnityEngine.SocialPlatforms and the imported Achievements
		/// namespace both declare an IAchievement; a bare name would be ambiguous and would not
		/// compile.
		/// </summary>
		UnityEngine.SocialPlatforms.IAchievement[] Achievements
		{
			get;
		}

		void Initialize( IAchievementsManager manager, SocialSettings settings, Action<bool> onSuccess );

		void Authenticate( Action<bool> onSuccess );

		void ResetAchievements();

		bool IsAchievementCompleted( string achievementId );

		void ReportAchievementProgress( string achievementId, float progressCompleted, bool notify,
			Action<bool, string, float, bool> onReported );

		void ReportScore( long score, string leaderboardID, Action<bool> onSuccess = null );

		UnityEngine.SocialPlatforms.IAchievement GetAchievement( string achievementId );

		void ShowDefaultAchievementUI();

		void ShowDefaultLeaderboardUI();

		void ShowDefaultChallengesUI();
	}
}
