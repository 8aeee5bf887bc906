/*
 * Game-side achievement with lookup and report ids and a settable progress and pending-report
 * flag, plus a manager that lists achievements, finds one by predicate and reports progress; this
 * is separate from Unity's IAchievement.
 */
namespace elbeRo.Platform.Social.Achievements
{
	public interface IAchievement
	{
		string AchievementsId
		{
			get;
		}

		string AchievementsReportId
		{
			get;
		}

		bool IsReportPending
		{
			get;
			set;
		}

		float Progress
		{
			get;
			set;
		}

		string Title
		{
			get;
		}

		string Description
		{
			get;
		}

		void Reset();
	}

	public interface IAchievementsManager
	{
		IAchievement[] Achievements
		{
			get;
		}

		bool HasUnlockedAchievement( string achievementId );

		IAchievement GetAchievement( System.Predicate<IAchievement> predicate );

		void ReportAchievement( string id, float percentCompleted, bool displayNotification = true );
	}
}
