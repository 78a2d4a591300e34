/*
 * Writes error text to System.Diagnostics.Trace in the ERROR category through the shared LOG
 * instance.
 */
using System;
using System.Diagnostics;

namespace lib.definition
{
    /// <summary>
    /// The remote endpoints' log.
    /// </summary>
    public class LogDef
    {
        public static readonly LogDef LOG = new LogDef();

        public void printStackTrace(Exception a_exception, params object[] a_context)
        {
            // Context values are joined by spaces, and the whole exception text follows on a new
            // line.
            Trace.WriteLine(String.Join(" ", a_context) + Environment.NewLine + a_exception, "ERROR");
        }

        public void logging(Exception a_exception, object a_data)
        {
            Trace.WriteLine(a_exception.Message + " (" + a_data + ")", "ERROR");
        }
    }
}
