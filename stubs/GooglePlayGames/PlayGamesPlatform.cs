// Stand-in for the Google Play Games sign-in service: a social platform that keeps what is reported in memory,
// like the engine stand-in's Local. Activate makes it UnityEngine.Social.Active.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        public static PlayGamesPlatform Instance { get; private set; }

        public static PlayGamesPlatform Activate()
        {
            // A new one once the engine stand-in was reset and Social.Active is no longer this one.
            if (Instance == null || Social.Active != Instance) Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }
    }
}
