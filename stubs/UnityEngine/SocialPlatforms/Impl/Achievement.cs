// Part of the plain stand-in for Unity's engine API: Achievement, an achievement as a platform loads it.
namespace UnityEngine.SocialPlatforms.Impl
{
    public class Achievement : IAchievement
    {
        public Achievement(string id, double percentCompleted)
        {
            this.id = id;
            this.percentCompleted = percentCompleted;
        }

        public string id { get; set; }

        public double percentCompleted { get; set; }

        public bool completed => percentCompleted >= 100.0;
    }
}
