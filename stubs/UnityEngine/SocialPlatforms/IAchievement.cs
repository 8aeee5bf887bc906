// Part of the plain stand-in for Unity's engine API: IAchievement.
namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; }

        double percentCompleted { get; set; }

        bool completed { get; }
    }
}
