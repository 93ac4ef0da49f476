using System.Diagnostics;

namespace Schedule_Shutdown_2
{
    /// <summary>
    /// Performs the calendar's operations through Windows' shutdown.exe, the same tool whose -a
    /// aborts a pending one.
    /// </summary>
    static class Operations
    {
        public static void PerformShutdown()
        {
            Process.Start("shutdown.exe", "-s");
        }

        public static void PerformRestart()
        {
            Process.Start("shutdown.exe", "-r");
        }

        public static void PerformLogout()
        {
            Process.Start("shutdown.exe", "-l");
        }
    }
}
