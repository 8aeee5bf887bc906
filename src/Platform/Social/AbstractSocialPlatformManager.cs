/*
 * Base of the social managers. It keeps the game's achievements manager, the authentication state
 * and the achievements loaded from the platform, raises the four ISocialManager events, and by
 * default talks to the active platform through UnityEngine.Social.
 */
namespace elbeRo.Platform.Social
{
	using System;
	using Achievements;
	using UnityEngine;

	public abstract class AbstractSocialPlatformManager : ISocialManager
	{
		public enum State
		{
			NotAuthenticated,
			Authenticating,
			Authenticated,
			AuthenticationFailed
		}


		#region Members
		protected State authenticationState = State.NotAuthenticated;
		#endregion


		#region Events
		public event Action OnAuthenticated;
		public event Action OnAuthenticationFailed;
		public event Action OnAchievementsLoaded;
		public event Action<string> OnAchievementReported;
		#endregion


		#region Properties
		public virtual bool IsUserAuthenticated
		{
			get { return UnityEngine.Social.localUser.authenticated; }
		}


		public bool ShowDefaultAchievementPopup
		{
			get;
			protected set;
		}


		public virtual bool HasDefaultAchievementsBanner
		{
			get { return false; }
		}


		public UnityEngine.SocialPlatforms.IAchievement[] Achievements
		{
			get;
			private set;
		}


		protected IAchievementsManager Manager
		{
			get;
			private set;
		}
		#endregion


		#region Methods
		public abstract void Initialize( IAchievementsManager manager, SocialSettings settings, Action<bool> onSuccess );


		protected void Initialize( IAchievementsManager manager, SocialSettings settings )
		{
			Manager = manager;
		}


		public virtual void Authenticate( Action<bool> onSuccess )
		{
			authenticationState = State.Authenticating;
			UnityEngine.Social.localUser.Authenticate( success =>
			{
				if ( onSuccess != null )
					onSuccess( success );
				ProcessAuthentication( success );
			} );
		}


		/// <summary>
		/// Takes the outcome of an authentication; once authenticated the achievements are loaded.
		/// </summary>
		protected void ProcessAuthentication( bool success )
		{
			authenticationState = success ? State.Authenticated : State.AuthenticationFailed;
			if ( success )
			{
				if ( OnAuthenticated != null )
					OnAuthenticated();
				LoadAchievements();
			}
			else if ( OnAuthenticationFailed != null )
				OnAuthenticationFailed();
		}


		protected virtual void LoadAchievements()
		{
			UnityEngine.Social.LoadAchievements( ProcessLoadedAchievements );
		}


		protected void ProcessLoadedAchievements( UnityEngine.SocialPlatforms.IAchievement[] achievements )
		{
			Achievements = achievements;
			if ( OnAchievementsLoaded != null )
				OnAchievementsLoaded();
		}


		protected void NotifyAchievementReported( string achievementId )
		{
			if ( OnAchievementReported != null )
				OnAchievementReported( achievementId );
		}


		public UnityEngine.SocialPlatforms.IAchievement GetAchievement( string achievementId )
		{
			if ( Achievements == null )
				return null;
			return Array.Find( Achievements, achievement => achievement.id == achievementId );
		}


		public bool IsAchievementCompleted( string achievementId )
		{
			UnityEngine.SocialPlatforms.IAchievement achievement = GetAchievement( achievementId );
			return achievement != null && achievement.completed;
		}


		/// <summary>
		/// Reports the progress to the platform; once it is taken the achievements are loaded again,
		/// so the loaded ones show it.
		/// </summary>
		public virtual void ReportAchievementProgress( string achievementId, float progressCompleted, bool notify, Action<bool, string, float, bool> onReported )
		{
			UnityEngine.Social.ReportProgress( achievementId, progressCompleted, success =>
			{
				if ( success )
				{
					LoadAchievements();
					NotifyAchievementReported( achievementId );
				}
				if ( onReported != null )
					onReported( success, achievementId, progressCompleted, notify );
			} );
		}


		public virtual void ReportScore( long score, string leaderboardID, Action<bool> onSuccess = null )
		{
			UnityEngine.Social.ReportScore( score, leaderboardID, success =>
			{
				if ( onSuccess != null )
					onSuccess( success );
			} );
		}


		/// <summary>
		/// Clears the progress the game keeps for each of its achievements.
		/// </summary>
		public virtual void ResetAchievements()
		{
			int l = Manager.Achievements.Length;
			for ( int i = 0; i < l; i++ )
				Manager.Achievements[ i ].Reset();
		}


		public virtual void ShowDefaultAchievementUI()
		{
			UnityEngine.Social.ShowAchievementsUI();
		}


		public virtual void ShowDefaultLeaderboardUI()
		{
			UnityEngine.Social.ShowLeaderboardUI();
		}


		/// <summary>
		/// UnityEngine.Social has no challenges screen; a platform that has one overrides this.
		/// </summary>
		public virtual void ShowDefaultChallengesUI()
		{
		}


		/// <summary>
		/// Turns the platform's own banner for completed achievements on or off, where it has one.
		/// </summary>
		protected virtual void EnableDefaultAchievementsBanner( bool enable )
		{
		}


		public virtual void Dispose()
		{
			OnAuthenticated = null;
			OnAuthenticationFailed = null;
			OnAchievementsLoaded = null;
			OnAchievementReported = null;
			Achievements = null;
			Manager = null;
		}
		#endregion
	}
}
