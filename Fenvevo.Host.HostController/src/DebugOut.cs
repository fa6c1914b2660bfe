using System;
using log4net;

namespace Fenvevo.Host.HostController
{
    /// <summary>
    /// Trace output of the host controller: formatted lines go to the debug level of the log,
    /// prefixed with the flag set by SetDbgFlag.
    /// </summary>
    public static class DebugOut
    {
        private static readonly ILog Log = LogManager.GetLogger("fenvevo.log");
        private static string flag = "";

        public static bool EnableDebug
        {
            get { return Log.IsDebugEnabled; }
        }

        public static void SetDbgFlag(string dbgFlag)
        {
            flag = dbgFlag;
        }

        public static void DbgOut(string format, params object[] args)
        {
            if (!Log.IsDebugEnabled)
                return;
            string text = args == null || args.Length == 0 ? format : string.Format(format, args);
            Log.Debug("[" + flag + "] " + text.TrimEnd('\n'));
        }
    }
}
