/*
 * Writes each message as one trace line, under its level as the category, with any parameters
 * joined on after it by spaces.
 */
using System;
using System.Diagnostics;

namespace lib.util
{
    /// <summary>
    /// The client's log, written to the trace listeners.
    /// </summary>
    public class Logger
    {
        private static void log(string a_level, object a_msg, object[] a_param)
        {
            // For example, logError("save failed", 7, "rows") writes "save failed 7 rows" under
            // the category ERROR.
            Trace.WriteLine(Convert.ToString(a_msg) + (a_param == null || a_param.Length == 0 ? "" : " " + String.Join(" ", a_param)), a_level);
        }

        public static void logInfo(object a_msg, params object[] a_param)
        {
            log("INFO", a_msg, a_param);
        }

        public static void logError(object a_msg, params object[] a_param)
        {
            log("ERROR", a_msg, a_param);
        }

        public static void logDebug(object a_msg, params object[] a_param)
        {
            log("DEBUG", a_msg, a_param);
        }
    }
}
