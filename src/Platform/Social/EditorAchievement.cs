/*
 * An achievement as the editor manager reports it: its progress is kept in PlayerPrefs under
 * "Achievement" + id, where EditorSocialPlatformManager loads it from and SerializedAchievement.Reset
 * deletes it.
 */
namespace elbeRo.Platform.Social
{
	using UnityEngine;

	public class EditorAchievement : UnityEngine.SocialPlatforms.IAchievement
	{
		public EditorAchievement( string id, float progress )
		{
			this.id = id;
			PlayerPrefs.SetFloat( "Achievement" + id, progress );
		}


		public string id
		{
			get;
			private set;
		}


		public double percentCompleted
		{
			get { return PlayerPrefs.GetFloat( "Achievement" + id ); }
			set { PlayerPrefs.SetFloat( "Achievement" + id, (float)value ); }
		}


		public bool completed
		{
			get { return percentCompleted >= 100.0; }
		}
	}
}
