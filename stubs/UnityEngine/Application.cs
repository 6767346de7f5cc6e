// Stand-in for UnityEngine.Application: data folders (writable, under the output dir or UNITY_DATA_ROOT),
// platform, version, log event and Quit (which EngineLoop.QuitRequested reports to the player).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum UserAuthorization { WebCam, Microphone }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        [ThreadStatic] static bool s_inLog;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb == null || s_inLog) return;   // a log written by a handler is not reported again
            s_inLog = true;
            try { cb(condition, stackTrace, type); }
            finally { s_inLog = false; }
        }

        static string DataRoot()
        {
            string root = Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
            if (string.IsNullOrEmpty(root)) root = Path.Combine(AppContext.BaseDirectory, "UnityData");
            return root;
        }
        static string Dir(string name)
        {
            string d = Path.Combine(DataRoot(), name).Replace('\\', '/');
            Directory.CreateDirectory(d);
            return d;
        }
        public static string dataPath { get { return Dir("Data"); } }
        // Read-only files shipped with the build: the StreamingAssets folder of the Resources folder.
        public static string streamingAssetsPath { get { return Path.Combine(Resources.Root, "StreamingAssets").Replace('\\', '/'); } }
        public static string persistentDataPath { get { return Dir("Persistent"); } }
        public static string temporaryCachePath { get { return Dir("Cache"); } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string version { get; set; } = "1.0.0";
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() { EngineLoop.RequestQuit(); }

        // Links are not opened by the stand-in, only logged.
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        // No camera is present; the microphone's stand-in is. Permission requests finish at once; the microphone's
        // is granted.
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.SetDone();
            return op;
        }
        public static bool HasUserAuthorization(UserAuthorization mode) { return mode == UserAuthorization.Microphone; }
    }
}
