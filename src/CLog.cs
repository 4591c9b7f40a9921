using System;

namespace KOWatch
{
    /// <summary>
    /// Writes log lines with the time to the console.
    /// </summary>
    public static class CLog
    {
        public static void logMsg(string _msg)
        {
            Console.WriteLine(DateTime.Now.ToString("s") + " " + _msg);
        }

        public static void logError(string _msg)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("s") + " ERROR " + _msg);
        }
    }
}
