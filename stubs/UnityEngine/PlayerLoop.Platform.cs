// Part of the plain stand-in for Unity's engine API: the platform parts' static state that PlayerLoop.Reset puts back.
namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        static void ResetPlatform()
        {
            Social.Reset();
            SystemInfo.ResetDevice();
        }
    }
}
