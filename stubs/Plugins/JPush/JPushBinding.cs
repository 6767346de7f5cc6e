// Stand-in for the JPush Unity plug-in (JPush.JPushBinding): there is no push service here, so calls are
// accepted and do nothing; push stays stopped.
namespace JPush
{
    public static class JPushBinding
    {
        public static void Init(string gameObject) { }
        public static void SetDebug(bool enable) { }
        public static bool IsPushStopped() { return true; }
        public static void AddLocalNotification(int builderId, string content, string title, int notificationId, int broadcastTime, string extrasStr) { }
        public static void RemoveLocalNotification(int notificationId) { }
        public static void ClearLocalNotifications() { }
        public static void StopPush() { }
        public static void ResumePush() { }
    }
}
