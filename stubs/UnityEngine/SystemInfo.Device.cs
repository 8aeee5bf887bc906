// Part of the plain stand-in for Unity's engine API: SystemInfo's device id and operating system (the host's part
// may set them; PlayerLoop.Reset puts them back).
namespace UnityEngine
{
    public static partial class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = DefaultDeviceUniqueIdentifier;
        public static string operatingSystem { get; set; } = DefaultOperatingSystem;

        const string DefaultDeviceUniqueIdentifier = "00000000-0000-0000-0000-000000000000";
        const string DefaultOperatingSystem = "Linux";

        internal static void ResetDevice()
        {
            deviceUniqueIdentifier = DefaultDeviceUniqueIdentifier;
            operatingSystem = DefaultOperatingSystem;
        }
    }
}
