// Part of the plain stand-in for Unity's engine API: Application (play state, paths, log events).
using System;
using System.IO;

namespace UnityEngine
{
    public partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;
        public static event Action<bool> focusChanged;

        internal static bool s_IsPlaying;

        public static bool isPlaying => s_IsPlaying;
        /// <summary>
        /// Fixed at true in this stub, as isBatchMode below is, where Unity reports whether the
        /// code runs inside the editor or in batch mode.
        /// </summary>
        public static bool isEditor => true;
        public static bool isBatchMode => true;
        public static bool isMobilePlatform => false;
        public static bool isConsolePlatform => false;
        public static RuntimePlatform platform => RuntimePlatform.LinuxEditor;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isFocused { get; set; } = true;
        public static bool runInBackground { get; set; } = true;
        public static int targetFrameRate { get; set; } = -1;
        public static string version => "1.0";
        public static string unityVersion => "2019.4.0f1";
        public static string productName => "elbeRo";
        public static string companyName => "DefaultCompany";
        public static string identifier => "com.DefaultCompany.elbeRo";
        public static bool genuine => true;
        public static bool genuineCheckAvailable => false;

        // The editor's Assets folder of a project in the working directory.
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/');
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        /// <summary>
        /// This stub puts both paths in a folder under the system temp directory and creates it on
        /// each read; Unity gives a per-user data folder and a cache folder.
        /// </summary>
        public static string persistentDataPath => TempFolder("persistent");
        public static string temporaryCachePath => TempFolder("cache");

        static string TempFolder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "elbeRo-unity-standin", name);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        /// <summary>
        /// The body is empty in this stub, so nothing opens the URL, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { }

        // Sends OnApplicationQuit to every live behaviour; the process keeps running.
        public static void Quit() => Quit(0);

        public static void Quit(int exitCode)
        {
            foreach (MonoBehaviour behaviour in PlayerLoop.LiveBehaviours())
            {
                if (!behaviour.m_Destroyed) Messages.Send(behaviour, "OnApplicationQuit");
            }
            quitting?.Invoke();
        }

        internal static bool HasLogListeners => logMessageReceived != null || logMessageReceivedThreaded != null;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            try
            {
                logMessageReceived?.Invoke(condition, stackTrace, type);
                logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.ToString());
            }
        }

        internal static void RaiseFocusChanged(bool focus) => focusChanged?.Invoke(focus);
    }
}
