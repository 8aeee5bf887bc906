// Part of the plain stand-in for Unity's engine API: ScreenCapture, writing a 1x1 PNG in place of the screen.
using System;
using System.IO;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        // A 1x1 transparent PNG.
        static readonly byte[] s_Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        public static void CaptureScreenshot(string filename, int superSize) => File.WriteAllBytes(filename, s_Png);
    }
}
