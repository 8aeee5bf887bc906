/*
 * Simulates a social platform in the editor with no online service. Initialization reports success
 * and marks the user authenticated at once. Achievements are built from locally stored progress,
 * progress reports only update the in-memory achievement, and scores are dropped.
 */
namespace elbeRo.Platform.Social
{
	using System;
	using System.Collections.Generic;
	using Achievements;
	using UnityEngine;
	using UnityEngine.SocialPlatforms;

	public class EditorSocialPlatformManager : AbstractSocialPlatformManager
	{
		#region Properties
		public override bool IsUserAuthenticated
		{
			get { return ( base.authenticationState == State.Authenticated ); }
		}


		public override bool HasDefaultAchievementsBanner
		{
			get { return false; }
		}
		#endregion


		#region Methods
		public override void Initialize( IAchievementsManager manager, SocialSettings settings, Action<bool> onSuccess )
		{
			base.Initialize( manager, settings );

			ShowDefaultAchievementPopup = settings.showDefaultAchievementsPopup;
			if ( onSuccess != null )
				onSuccess( true );
			// Authentication is passed to the base class only after onSuccess has already been
			// invoked with true.
			base.ProcessAuthentication( true );
		}


		public override void ResetAchievements()
		{
			int l = Manager.Achievements.Length;
			for ( int i = 0; i < l; i++ )
				Manager.Achievements[ i ].Reset();
		}


		protected override void LoadAchievements()
		{
			List<EditorAchievement> achievements = new List<EditorAchievement>();
			int l = Manager.Achievements.Length;
			for ( int i = 0; i < l; i++ )
			{
				Achievements.IAchievement achievement = Manager.Achievements[ i ];
				// Progress comes from the "Achievement" plus AchievementsId key, which
				// SerializedAchievement.Reset deletes; an absent key reads as 0. Each entry is
				// keyed by AchievementsReportId so later reports can find it.
				float progress = PlayerPrefs.GetFloat( "Achievement" + achievement.AchievementsId );
				achievements.Add( new EditorAchievement( achievement.AchievementsReportId, progress ) );
			}
			base.ProcessLoadedAchievements( achievements.ToArray() );
		}



		public override void ReportAchievementProgress( string achievementReportId, float progressCompleted, bool notify, Action<bool, string, float, bool> onReported )
		{
			// Success depends only on whether the base class holds an achievement with this report
			// id, for example one built by LoadAchievements. For an unknown id, success stays
			// false but onReported still runs.
			bool success = false;
			UnityEngine.SocialPlatforms.IAchievement newAchievement = base.GetAchievement( achievementReportId );
			if ( newAchievement != null )
			{
				newAchievement.percentCompleted = progressCompleted;
				base.NotifyAchievementReported( achievementReportId );
				success = true;
			}

			if ( onReported != null )
				onReported( success, achievementReportId, progressCompleted, notify );
		}


		/// <summary>
		/// Does nothing, and onSuccess is never invoked.
		/// </summary>
		public override void ReportScore( long score, string leaderboardID, Action<bool> onSuccess = null )
		{
		}
		#endregion
	}
}
