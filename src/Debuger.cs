namespace Core.Logger
{
    /// <summary>
    /// Switchable debug output: nothing is written until Enabled is set.
    /// </summary>
    public static class Debuger
    {
        public static bool Enabled;

        public static void Log(object message)
        {
            if (Enabled)
                System.Console.WriteLine("[Debuger] " + message);
        }
    }
}
