/*
 * Defines an achievement as a ScriptableObject asset whose text and id come from serialized
 * fields. Its reported flag and progress live in PlayerPrefs under keys made of a prefix plus the
 * id. Both id getters return that same stored id.
 */
namespace elbeRo.Platform.Social.Achievements
{
	using UnityEngine;

	public class SerializedAchievement : ScriptableObject, IAchievement
	{
		[SerializeField]
		string id;

		[SerializeField]
		string title;

		[SerializeField]
		string description;

		[SerializeField]
		protected string gameServicesId;

		[SerializeField]
		bool localize = true;


		public string Title
		{
			get { return title; }
		}


		public string Description
		{
			get { return description; }
		}


		public bool Localize
		{
			get { return localize; }
		}


		public bool IsReportPending
		{
			get { return PlayerPrefsManager.GetBool( "AchievementReported" + id ); }
			set { PlayerPrefsManager.SetBool( "AchievementReported" + id, value ); }
		}


		public virtual float Progress
		{
			// Progress that was never saved reads as 0.
			get { return PlayerPrefsManager.GetFloat( "AchievementProgress" + id, 0f ); }
			set { PlayerPrefsManager.SetFloat( "AchievementProgress" + id, value ); }
		}


		public string AchievementsId
		{
			get { return id; }
		}


		public string AchievementsReportId
		{
			get { return id; }
		}


		/// <summary>
		/// Deletes three prefix-plus-id keys through PlayerPrefs directly. This includes the
		/// "Achievement" key that EditorSocialPlatformManager.LoadAchievements reads progress from.
		/// </summary>
		public void Reset()
		{
			PlayerPrefs.DeleteKey( "AchievementProgress" + id );
			PlayerPrefs.DeleteKey( "AchievementReported" + id );
			PlayerPrefs.DeleteKey( "Achievement" + id );
		}
	}
}
