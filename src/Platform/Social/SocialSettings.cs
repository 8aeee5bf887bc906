/*
 * Serializable settings for the social layer, holding one flag for the default achievements popup.
 */
using System;

namespace elbeRo.Platform.Social
{
	[Serializable]
	public class SocialSettings
	{
		public bool showDefaultAchievementsPopup;
	}
}
