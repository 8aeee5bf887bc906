// Part of the device stand-in for the native-dialog plug-in: each call the plug-in gets is written down as
// "method(arg, ...)" in the order it came; the host's part reads the log.
using System.Collections.Generic;
using System.Linq;

public static class DeviceLog
{
    public static readonly List<string> calls = new List<string>();

    static int s_LastNotificationId;

    internal static void Record(string method, params object[] args)
    {
        calls.Add(method + "(" + string.Join(", ", args.Select(Format)) + ")");
    }

    // Each scheduled notification gets the next id.
    internal static int NextNotificationId() => ++s_LastNotificationId;

    static string Format(object arg)
    {
        if (arg == null) return "null";
        if (arg is string[] items) return "[" + string.Join(", ", items) + "]";
        if (arg is bool flag) return flag ? "true" : "false";
        return arg.ToString();
    }
}
