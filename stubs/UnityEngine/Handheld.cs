// Part of the plain stand-in for Unity's engine API: Handheld (the device's vibration is counted).
namespace UnityEngine
{
    public class Handheld
    {
        // How often the device was told to vibrate; the host's part reads it.
        public static int vibrationCount { get; internal set; }

        public static void Vibrate() => vibrationCount++;
    }
}
