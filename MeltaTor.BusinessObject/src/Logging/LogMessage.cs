using System;
using System.Diagnostics;

namespace MeltaTor.BusinessObject.Logging
{
    /// <summary>
    /// Records exceptions through Trace, which the add-in's startup routes into its log file. It is
    /// called from catch blocks on any thread, so it never throws.
    /// </summary>
    public static class LogMessage
    {
        public static void LogError(Exception ex)
        {
            try
            {
                Trace.TraceError(DateTime.Now.ToString("s") + " " + ex);
                Trace.Flush();
            }
            catch
            {
                // Logging must not raise a second fault inside the caller's catch.
            }
        }
    }
}
