// Stand-ins for UnityEngine.Screen, SleepTimeout, QualitySettings, Caching and SystemInfo: plain settings holders.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
    public static class Caching
    {
        // No asset-bundle cache is kept, so there is nothing to clear.
        public static bool CleanCache() { return true; }
    }
    public static class SystemInfo
    {
        static string s_id;
        // Stable per machine: a hash of the host and user names.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_id == null)
                {
                    byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    s_id = Convert.ToHexString(h).ToLowerInvariant();
                }
                return s_id;
            }
        }
    }
}
