/*
 * Declares Game Center settings, two poolable challenge records, and a Game Center manager that
 * mostly forwards to AbstractSocialPlatformManager. The manager authenticates during Initialize
 * only when the user is not signed in; otherwise it sets the state to authenticated directly.
 * Achievement reset and banner toggling are empty, and LoadFriends always reports failure.
 */
namespace elbeRo.Platform.Social
{
    using elbeRo.General;
    using Achievements;
	using UnityEngine.SocialPlatforms;
	using UnityEngine.SocialPlatforms.GameCenter;

	[System.Serializable]
	public class GameCenterSettings :  SocialSettings
	{
		/// <summary>
		/// iOS versions as float numbers, the same form as the ELBEROTools.iOSVersion value this
		/// file compares.
		/// </summary>
		public float[] ShowReplacementAchievementBannerForIosVersions;
	}


	public class AchievementChallenge : IChallenge, Pooling.IPoolObject
	{
		#region Properties
		public string AchievementId { get; set; }
		#endregion


		#region Methods
		/// <summary>
		/// Clears the id when the object returns to the pool, so a reused challenge carries no old
		/// achievement.
		/// </summary>
		public void OnReturnedToPool()
		{
			AchievementId = null;
		}
		#endregion
	}


	public class LeaderboardChallenge : IChallenge, Pooling.IPoolObject
	{
		#region Properties
		public string LeaderboardId { get; set; }
		public int Score { get; set; }
		#endregion


		#region Methods
		/// <summary>
		/// Resets both fields so the next user of this pooled object starts with a zero score and
		/// no leaderboard.
		/// </summary>
		public void OnReturnedToPool()
		{
			Score = 0;
			LeaderboardId = null;
		}
		#endregion
	}

	public class GameCenterAchievements : AbstractSocialPlatformManager
	{
		#region Members
		System.Delegate playerDelegates;
		#endregion


		#region Properties
		public override bool HasDefaultAchievementsBanner
		{
			get
			{
				// True from iOS 5 onward: for example, 6.1 gives true and 4.3 gives false.
				return ELBEROTools.iOSVersion >= 5f;
			}
		}


		public override bool IsUserAuthenticated
		{
			get { return base.IsUserAuthenticated; }
		}
		#endregion


		#region Methods
		public override void Initialize( IAchievementsManager manager, SocialSettings settings, System.Action<bool> onSuccess )
		{
			base.Initialize( manager, settings );
			
			this.EnableDefaultAchievementsBanner( settings.showDefaultAchievementsPopup );

			// onSuccess is passed only on the Authenticate path. When the user is already
			// authenticated, it is never invoked.
			if ( !IsUserAuthenticated )
				this.Authenticate( onSuccess );
			else
				base.authenticationState = State.Authenticated;
		}


		public override void ResetAchievements()
		{
		}


		protected override void EnableDefaultAchievementsBanner( bool enable )
		{
		}


		public override void ReportAchievementProgress( string achievementId, float progressCompleted, bool notify, System.Action<bool, string,float, bool> onReported )
		{
			base.ReportAchievementProgress( achievementId, progressCompleted, notify, onReported );
		}


		public override void ReportScore( long score, string leaderboardID, System.Action<bool> onReported = null )
		{
			base.ReportScore( score, leaderboardID, onReported );
		}


		public override void ShowDefaultAchievementUI()
		{
			base.ShowDefaultAchievementUI();
		}


		public override void ShowDefaultLeaderboardUI()
		{
			base.ShowDefaultLeaderboardUI();
		}


		public override void ShowDefaultChallengesUI()
		{
			base.ShowDefaultChallengesUI();
		}


		public override void Dispose()
		{
			base.Dispose();
		}
    

        public void LoadFriends( System.Action<bool> callback )
        {
			// Always reports false without loading anything.
			if ( callback != null )
				callback( false );
        }
        #endregion
    }
}
