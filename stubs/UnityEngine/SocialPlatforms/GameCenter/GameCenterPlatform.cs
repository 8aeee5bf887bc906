// Part of the plain stand-in for Unity's engine API: GameCenterPlatform, the device's Game Center, kept in memory
// like Local.
namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform : Local
    {
    }
}
