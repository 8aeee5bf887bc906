/*
 * Defines Game Services settings and a manager built on AbstractSocialPlatformManager. The
 * settings add a toast placement and an offset that defaults to 50. The manager casts its settings
 * in Initialize and authenticates if needed. While authenticated, it stores score callbacks by
 * leaderboard id. The UI methods and achievement reporting are empty.
 */
namespace elbeRo.Platform.Social
{
    using System.Collections.Generic;
    using Achievements;
    using UnityEngine;

    [System.Serializable]
	public class GameServicesSettings : SocialSettings
	{
		public enum ToastPlacement
		{
			Top,
			Bottom,
			Center,
		}
		public ToastPlacement toastPlacement;
		public int toastOffset = 50;
	}

    public class GameServicesManager : AbstractSocialPlatformManager, System.IDisposable
    {
        private GameServicesSettings currentSettings;
		General.Coroutine authenticationCoroutine;
		Dictionary<string, AchievementReportCallback> pendingAchievementUnlockReports = new Dictionary<string, AchievementReportCallback>();
		Dictionary<string, AchievementReportCallback> pendingAchievementIncrementReports = new Dictionary<string, AchievementReportCallback>();
		/// <summary>
		/// Keyed by leaderboard id, so a second ReportScore for the same leaderboard overwrites the
		/// stored callback and only the latest is kept. The score value itself is not stored.
		/// </summary>
		Dictionary<string, System.Action<bool>> pendingScoreReports = new Dictionary<string, System.Action<bool>>();



		#region Properties
		public override bool IsUserAuthenticated
		{
			get { return base.IsUserAuthenticated; }
		}


		public override bool HasDefaultAchievementsBanner
		{
			get { return true; }
		}
        #endregion


        #region Methods
        public override void Initialize( IAchievementsManager manager, SocialSettings settings, System.Action<bool> onSuccess )
		{
			base.Initialize( manager, settings );
			// Direct cast, so settings must be a GameServicesSettings; any other SocialSettings
			// type throws InvalidCastException here.
			currentSettings = ( GameServicesSettings ) settings;
			ShowDefaultAchievementPopup = currentSettings.showDefaultAchievementsPopup;

			if ( !IsUserAuthenticated )
				Authenticate( onSuccess );
			else
				authenticationState = State.Authenticated;
		}


        public override void Dispose()
        {
			base.Dispose();
        }


        public override void ShowDefaultAchievementUI()
        {
        }


        public override void ShowDefaultLeaderboardUI()
        {
        }


		public override void ReportScore( long score, string leaderboardID, System.Action<bool> onSuccess = null )
		{
			// When the user is not authenticated, the callback gets false at once. When
			// authenticated, the callback is only stored here and not invoked.
			if ( IsUserAuthenticated )
				pendingScoreReports[ leaderboardID ] = onSuccess;
			else if ( onSuccess != null )
					onSuccess( false );
		}


        public override void ReportAchievementProgress( string achievementId, float progressCompleted, bool notify, System.Action<bool, string, float, bool> onReported )
        {
        }


        public override void ResetAchievements()
        {
			base.ResetAchievements();
        }
        #endregion

        /// <summary>
        /// Holds the arguments of one achievement report, so OnCompleted can later be called with
        /// the same notify flag, id and progress.
        /// </summary>
        private struct AchievementReportCallback
        {
            public bool Notify { get; set; }

            public string AchievementId { get; set; }

            public float Progress { get; set; }

            public System.Action<bool, string, float, bool> OnCompleted { get; set; }
        }
    }
}
